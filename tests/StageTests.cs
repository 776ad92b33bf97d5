/*
 * Checks stage handling through StageManager: loading a stage's grid, mode, moves and goals;
 * winning and losing; lock records kept in PlayerPrefs; and the design check and table conversion
 * of every shipped stage. Each test starts a game on a fresh data folder and then calls the
 * manager directly.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StageTests
{
    [Fact]
    public void GoingToAStageLoadsItsGridModeMovesAndGoals()
    {
        Program game = Start.Game();
        StageManager stages = StageManager.GetInstance();
        // GotoStage both loads stage 3 and makes it the user's stage.
        stages.GotoStage(3);
        Assert.Equal(3, UserManager.GetInstance().Stage);
        Assert.Equal(3, stages.StageMode);
        Assert.Equal(30, stages.StageMoves);
        Assert.True(stages.BackgroundBlockWall(0, 0));
        Assert.False(stages.BackgroundBlockWall(4, 4));
        Assert.Equal(10, stages.GetGatherTarget(3));

        // ReInitStageData loads stage 1's data but leaves the user's stage at 3.
        stages.ReInitStageData(1);
        Assert.Equal(1, stages.StageMode);
        Assert.Equal(3, UserManager.GetInstance().Stage);
        Assert.False(stages.BackgroundBlockWall(0, 0));

        // The next stage is 2, one after the loaded data rather than after the user's stage 3.
        stages.GotoNextStage();
        Assert.Equal(2, UserManager.GetInstance().Stage);
        Assert.Equal(25, stages.StageMoves);
    }

    [Fact]
    public void GatherStageIsWonOnlyWhenEveryGoalIsReachedAndLostWithoutMoves()
    {
        Program game = Start.Game(stage: 2);
        StageManager stages = StageManager.GetInstance();
        int first = game.Scene.Engine.GetGatherType(1), second = game.Scene.Engine.GetGatherType(2);
        stages.AddGatherTypeN(first, 12);
        Assert.False(stages.CheckVictory());
        // Eleven of the second type still fall short, and the twelfth completes both goals.
        stages.AddGatherTypeN(second, 11);
        Assert.False(stages.IsVictory());
        stages.AddGatherTypeN(second, 1);
        Assert.True(stages.CheckVictory());

        game = Start.Game(stage: 1);
        Assert.False(StageManager.GetInstance().CheckVictory());
        Assert.False(StageManager.GetInstance().CheckLoseDo());
        // Taking 20 moves away leaves stage 1 with no moves, and both loss checks then hold.
        StageManager.GetInstance().AddMoves(-20);
        Assert.True(StageManager.GetInstance().CheckLoseDo());
        Assert.True(StageManager.GetInstance().CheckLose());

        // A goal counted with the moves used up calls the stage lost, but a score stage with its
        // target reached is still won.
        game.AddScore(StageManager.GetInstance().TargetScore);
        StageManager.GetInstance().AddGatherTypeN(1, 1);
        game.Settle();
        Assert.Contains("VICTORY", game.Run("board"));
    }

    [Fact]
    public void StageRecordsLockAndUnlockStages()
    {
        Program game = Start.Game();
        StageManager stages = StageManager.GetInstance();
        stages.SetToStage(1);
        // Each default passed to GetInt is the opposite of the expected value, so a missing key
        // fails the assertion.
        Assert.Equal(0, PlayerPrefs.GetInt(StageManager.LOCK_RECORD_PREFIX + "2", 1));
        Assert.Equal(1, PlayerPrefs.GetInt(StageManager.LOCK_RECORD_PREFIX + "3", 0));
        Assert.Contains("stage 2", game.Run("stage 2"));
        Assert.Contains("error: stage 3 is locked", game.Run("stage 3"));

        // The sync unlocks stage 3 and raises HighestStage to 2.
        stages.SyncToStageByFacebook(2);
        Assert.Equal(0, PlayerPrefs.GetInt(StageManager.LOCK_RECORD_PREFIX + "3", 1));
        Assert.Equal(2, StageManager.HighestStage);

        stages.ResetAllStages();
        Assert.Equal(1, PlayerPrefs.GetInt(StageManager.LOCK_RECORD_PREFIX + "2", 0));
        Assert.Equal(0, StageManager.HighestStage);
        Assert.Contains("error: stage 2 is locked", game.Run("stage 2"));
    }

    [Fact]
    public void ShippedStagesPassTheDesignCheckAndConvertBackToTheirTables()
    {
        Program game = Start.Game();
        var log = new StringWriter();
        TextWriter error = Console.Error;
        // Console.Error is swapped for a capture so the check's messages can be searched.
        Console.SetError(log);
        try
        {
            MethodInfo check = typeof(StageManager).GetMethod("CheckStage", BindingFlags.NonPublic | BindingFlags.Instance);
            FieldInfo instance = typeof(StageManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
            for (int i = 1; i <= MapPanel.STAGE_NUM; i++)
            {
                // Clearing the singleton before each stage makes every check run on a fresh
                // manager.
                instance.SetValue(null, null);
                check.Invoke(StageManager.GetInstance(), new object[] { i });
            }
        }
        finally
        {
            // The old writer is restored even if a check throws.
            Console.SetError(error);
        }
        Assert.DoesNotContain("number wrong", log.ToString());
        Assert.DoesNotContain("impossible block", log.ToString());

        StageManager.GetInstance().ConvertStages();
        StageManager.GetInstance().ConvertStages2BitTo3Bit();
        // Start.Game put this folder in the environment, so the converted files are read from the
        // test's own data folder.
        string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        string tables = File.ReadAllText(Path.Combine(dir, "ConvertStages.txt"));
        for (int i = 1; i <= MapPanel.STAGE_NUM; i++) Assert.Contains("private int[,] stage" + i + "Data = {", tables);
        Assert.Contains("        {  1, 20,500,1500,  0,  0,  0,  0,  0},", tables);
        Assert.True(File.Exists(Path.Combine(dir, "ConvertStages2BitTo3Bit.txt")));
    }
}
