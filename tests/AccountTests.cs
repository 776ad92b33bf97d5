/*
 * Checks the account side of the game through Program's text commands: the review window's buttons
 * and their coin reward, refused and granted store purchases, the saved user record and its
 * limits, the daily level reward and the count of seconds played. Each test starts from the 2000
 * coins a new account holds. To start again on the data the first run saved, a test passes the
 * folder named by GAME_DATA_DIR to Start.Game(dir) or calls Start.NewRun(). Outputs are matched as
 * substrings, and status fields appear separated by two spaces, as in "coins 2000  stage 1".
 */
using System;
using System.Globalization;
using System.IO;
using Prime31;
using UnityEngine;
using Xunit;

public class AccountTests
{
    [Fact]
    public void ReviewOkGivesCoinsOpensStoreAndLastsToTheNextRun()
    {
        Program game = Start.Game();
        string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        string output = game.Run("click OKButton");

        // A new account holds 2000 coins, so the review reward is the difference: 2000 + 5000 =
        // 7000.
        Assert.Contains("coins 7000", output);
        Assert.Contains("review window closed", output);
        Assert.StartsWith("market://", Application.lastOpenedURL);
        Assert.True(UserRewardManager.GetInstance().ReviewRewarded);

        // A second start on the same data folder must read back both the coins and the rewarded,
        // closed review state.
        Program next = Start.Game(dir);
        Assert.Equal(7000, UserManager.GetInstance().Corns);
        Assert.Contains("review rewarded  review window closed", next.Run("status"));
    }

    [Fact]
    public void ReviewLaterRecordsNothingAndNeverRecordsWithoutCoins()
    {
        Program game = Start.Game();
        // Later closes the window without a reward. After that the Never button no longer exists,
        // and a new run on the same data shows the window open again, so Later saved nothing.
        Assert.Contains("review not rewarded  review window closed", game.Run("click LaterButton"));
        Assert.Contains("error: no object named NeverButton", game.Run("click NeverButton"));
        Assert.Contains("review window open", Start.Game(Environment.GetEnvironmentVariable("GAME_DATA_DIR")).Run("status"));

        // On a fresh account, Never marks the review as rewarded and closes it, yet the coins stay
        // at 2000.
        game = Start.Game();
        string output = game.Run("click NeverButton");
        Assert.Contains("coins 2000  stage 1  review rewarded  review window closed", output);
    }

    [Fact]
    public void UnpaidStoreRefusesPurchaseAndLeavesCoins()
    {
        Program game = Start.Game();
        // No paid store answers here, so buying the 5000 pack must fail, leave 2000 coins and
        // clear the purchasing flag.
        string output = game.Run("buy 5000");

        Assert.Contains("coins 2000", output);
        Assert.Contains("purchasing False", output);
        Assert.Contains("message: Purchase failed.", output);
        // An amount that matches no pack is refused with the list of packs.
        Assert.Contains("error: buy one of", game.Run("buy 7"));
    }

    [Fact]
    public void PaidProductsAreCredited()
    {
        // The products the game asks the store for at start: coin packs, then 2MIN, 5MIN, REMOVEAD.
        var skus = new System.Collections.Generic.List<GoogleSkuInfo>();
        // The handler keeps the product list the store returns at start. It is removed again at
        // once because the event is static and would otherwise outlive this test.
        Action<System.Collections.Generic.List<GooglePurchase>, System.Collections.Generic.List<GoogleSkuInfo>> listed = (p, s) => skus = s;
        GoogleIABManager.queryInventorySucceededEvent += listed;
        Start.Game();
        GoogleIABManager.queryInventorySucceededEvent -= listed;
        // By the order above, index 2 is a coin pack, 11 is 5MIN and 12 is REMOVEAD; 2MIN, at 10,
        // is not bought, as the Plus2Min check shows. Together the three purchases take the 2000
        // start to 14000.
        foreach (int i in new[] { 2, 11, 12 }) GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = skus[i].productId });

        Assert.Equal(14000, UserManager.GetInstance().Corns);
        Assert.True(UserManager.GetInstance().Plus5Min);
        Assert.False(UserManager.GetInstance().Plus2Min);
        Assert.True(UserManager.GetInstance().AdDisabled);
        Assert.Contains("\"corns\":14000", DataServer.Uploads[DataServer.Uploads.Count - 1]);
    }

    [Fact]
    public void UserRecordRulesHold()
    {
        Start.Game();
        string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        UserManager user = UserManager.GetInstance();
        // Fourteen letters, stage 4, spending 5000 of 2000 coins and adding 10,000,000: the next
        // run must show the name cut to ten letters, the stage kept and the coins capped at
        // 9,999,999, whatever the spend did.
        user.SetUserName("ABCDEFGHIJKLMN");
        user.Stage = 4;
        user.UseCorns(5000);
        user.AddCorns(9999999 + 1);

        Start.NewRun();
        user = UserManager.GetInstance();
        Assert.Equal("ABCDEFGHIJ", user.GetUserName());
        Assert.Equal(4, user.Stage);
        Assert.Equal(9999999, user.Corns);

        // A name of two-byte and three-byte characters is kept whole, cut at a character.
        user.SetUserName("éé张三李四");
        Start.NewRun();
        Assert.Equal("éé张三", UserManager.GetInstance().GetUserName());

        // A record of seven zero bytes must make the next run fall back to 2000 coins and rewrite
        // the file at 25 bytes.
        File.WriteAllBytes(Path.Combine(dir, "UserRecord"), new byte[7]);
        Start.NewRun();
        Assert.Equal(2000, UserManager.GetInstance().Corns);
        Assert.Equal(25, File.ReadAllBytes(Path.Combine(dir, "UserRecord")).Length);
    }

    [Fact]
    public void LevelRewardNeedsSixLevelsAndIsTakenOnce()
    {
        Program game = Start.Game();
        UserRewardManager reward = UserRewardManager.GetInstance();
        UILabel tips = game.Scene.Root.transform.Find("RewardTipsLabel").GetComponent<UILabel>();
        // Five finished levels are one short, because the level reward needs six.
        for (int i = 0; i < 5; i++) reward.FinishALevel();
        Assert.Contains("error: reward level is not ready", game.Run("reward level"));

        reward.FinishALevel();
        string rewards = game.Run("reward");
        Assert.Contains("levels finished today 6", rewards);
        Assert.Contains("ready: level, daily", rewards);
        // The level reward adds 600 (2000 to 2600) and can be taken only once; "reward 20" is
        // refused as not ready.
        Assert.Contains("coins 2600", game.Run("reward level"));
        Assert.Contains("error: reward level is not ready", game.Run("reward level"));
        Assert.Contains("error: reward 20 is not ready", game.Run("reward 20"));

        // Taking the daily reward hides the tips label and, as the status shows, leaves the coins
        // at 2600.
        Assert.Contains("daily coins taken", game.Run("reward daily"));
        Assert.Equal(0, tips.alpha);
        Assert.Contains("coins 2600", game.Run("status"));
    }

    [Fact]
    public void RewardRecordsFollowTheDayWhateverTheDateFormat()
    {
        // CurrentCulture belongs to the thread, so it is saved here and restored in the finally
        // block; otherwise later tests on the thread would run with British dates.
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            // en-US writes dates month first and en-GB reads them day first. The 3rd of April,
            // written with one and read with the other, would become the 4th of March.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Start.Game();
            UserRewardManager.GetInstance().FinishALevel();

            // The device's date format changes between runs: today's records are still today's.
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            Start.Game(Environment.GetEnvironmentVariable("GAME_DATA_DIR"));
            UserRewardManager reward = UserRewardManager.GetInstance();
            Assert.Equal(1, reward.GetFinishedLevelToday());

            // Back from the background on a later day than the records: the day starts afresh.
            PlayerPrefs.SetString("RewardPlayLevelDate", DateTime.Now.AddDays(-1).ToString(CultureInfo.InvariantCulture));
            Engine.ApplicationPause(true);
            Engine.ApplicationPause(false);
            Assert.Equal(0, reward.GetFinishedLevelToday());
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void PlayedSecondsAreKeptWhenThePlayerLeaves()
    {
        Program game = Start.Game();
        // thisRoundStartTime is private, so reflection sets the round's start 30 seconds back
        // instead of waiting.
        var roundStart = typeof(UserRewardManager).GetField("thisRoundStartTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        roundStart.SetValue(UserRewardManager.GetInstance(), DateTime.Now.AddSeconds(-30));
        // Execute returns false for quit, and the round's seconds must be saved as the player
        // leaves.
        Assert.False(game.Execute("quit"));

        Start.Game(Environment.GetEnvironmentVariable("GAME_DATA_DIR"));
        // The range allows up to ten seconds for the run itself between setting the start and
        // quitting.
        Assert.InRange(UserRewardManager.GetInstance().GetPlayedSecondsToday(), 30, 40);
    }
}
