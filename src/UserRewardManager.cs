/*
 * Keeps the player's daily rewards in PlayerPrefs: a play-time reward at 20, 30 and 60 minutes, a
 * reward for clearing 6 levels, and a coin bonus once per calendar day. Start registers the
 * instance and loads today's records, resetting any that belong to an earlier date. Update adds
 * the current session's seconds to the banked total and refreshes the daily-bonus countdown, while
 * OnApplicationPause banks session seconds when the app goes to the background. The Is* queries
 * read this state, and the Finish*Reward methods mark a reward claimed, persist the flag and grant
 * its coins.
 */
using UnityEngine;

public class UserRewardManager : MonoBehaviour
{
    /// <summary>
    /// Set in Start; GetInstance returns null until then.
    /// </summary>
    private static UserRewardManager _instance;

    /// <summary>
    /// Optional; PrintDebugMessageOnScreen does nothing while it is unassigned.
    /// </summary>
    public UILabel _debugLabel;

    //facebook
    private const string FACEBOOK_LOGIN_REWARD_RECORD = "FacebookLoginRewardRecord";
    private const string REVIEW_REWARD_RECORD = "ReviewRewardRecord";
    private const string APP_VERSION_RECORD = "AppVersionRecord";


    //玩的时间
    private const string REWARD_PLAY_TIME_DATE = "RewardPlayTimeDate";
    private const string REWARD_PLAY_TIME_VALUE = "RewardPlayTimeValue";
    /// <summary>
    /// This is only a prefix: "20", "30" and "60" are appended to it to form one claimed-flag key
    /// per play-time threshold.
    /// </summary>
    private const string REWARD_PLAY_TIME_FLAG = "RewardPlayTimeFlag";
    private int rewardPlayTimeDateM;
    private int rewardPlayTimeDateD;
    /// <summary>
    /// Seconds played today before the current session began, as last saved by FinishNSeconds or
    /// loaded from PlayerPrefs.
    /// </summary>
    private int rewardPlayTimeValue;
    /// <summary>
    /// Each flag is 1 once its reward is claimed today and 0 otherwise; the three are reset
    /// together when the day changes.
    /// </summary>
    private int rewardPlayTimeRewardedFlag20;
    private int rewardPlayTimeRewardedFlag30;
    private int rewardPlayTimeRewardedFlag60;


    //通关数
    private const string REWARD_PLAY_LEVEL_DATE = "RewardPlayLevelDate";
    private const string REWARD_PLAY_LEVEL_VALUE = "RewardPlayLevelValue";
    private const string REWARD_PLAY_LEVEL_FLAG = "RewardPlayLevelFlag";
    private int rewardPlayLevelDateM;
    private int rewardPlayLevelDateD;
    /// <summary>
    /// Levels cleared today; IsRewardLevelReadyToday needs at least 6.
    /// </summary>
    private int rewardPlayLevelValue;
    private int rewardPlayLevelRewardedFlag;

    /// <summary>
    /// Recomputed every frame as the banked seconds plus the seconds since thisRoundStartTime.
    /// </summary>
    private int rewardPlayedTimeSeconds;

    //登录
    public const string REWARD_DAILY_COINS_TIME_PREFIX = "RewardDailyCoinsTimePrefix";
    private bool isDailyCoinsReady;
    /// <summary>
    /// Time of the last daily-bonus claim, or 2000-01-01 when none is stored.
    /// </summary>
    private System.DateTime dailyCoinsTime;
    /// <summary>
    /// Countdown to midnight while the bonus is unavailable; all three parts are zero while it is
    /// ready.
    /// </summary>
    private int nextTimeH;
    private int nextTimeM;
    private int nextTimeS;

    //本局开始时间
    private System.DateTime thisRoundStartTime;

    //初始化，
    private bool _initFlag;

    /// <summary>
    /// False until the first Update starts the session clock; while it is false, OnApplicationPause
    /// banks no seconds.
    /// </summary>
    private bool _startInitFlag;

    /// <summary>
    /// Registers the singleton before loading records, so other components can call GetInstance
    /// from then on.
    /// </summary>
    void Start()
    {
        Debug.Log("UserRewardManager   Start  enter");
        PlayerPrefs.SetString(APP_VERSION_RECORD,"1.0.0");
        PlayerPrefs.Save();


        _instance = this;
        InitRewardRecords();
    }

    /// <summary>
    /// Start and OnApplicationPause both call this, and only the first call reads the records.
    /// </summary>
    private void InitRewardRecords()
    {
        if(_initFlag)
        {
            return;
        }

        _initFlag = true;

        ReadRewardPlayRecords();
    }

    void Update()
    {
        // The clock starts on the first frame rather than in Start, so rewardPlayedTimeSeconds
        // equals the banked value until then.
        if(!_startInitFlag)
        {
            //开始计时
            thisRoundStartTime = System.DateTime.Now;
            _startInitFlag = true;
        }

        System.DateTime nowDateTime = System.DateTime.Now;
        // For example, 900 banked seconds plus 300 in this session give 1200, which is exactly the
        // 20-minute threshold of 20 × 60.
        rewardPlayedTimeSeconds = (int)nowDateTime.Subtract(thisRoundStartTime).TotalSeconds + rewardPlayTimeValue;

        // The daily bonus is unavailable while the last claim falls on today's calendar date. The
        // countdown then shows time until midnight, for example 23:00:00 gives 00:59:59.
        if(nowDateTime.Year == dailyCoinsTime.Year
                && nowDateTime.Month == dailyCoinsTime.Month
                && nowDateTime.Day == dailyCoinsTime.Day)
        {
            isDailyCoinsReady = false;

            nextTimeH = 23 - nowDateTime.Hour;
            nextTimeM = 59 - nowDateTime.Minute;
            nextTimeS = 59 - nowDateTime.Second;
        }
        else
        {
            // Any other date, including the 2000-01-01 default, makes the bonus claimable with a
            // zero countdown.
            isDailyCoinsReady = true;
            nextTimeH = nextTimeM = nextTimeS = 0;
        }
    }

    /// <summary>
    /// Pads each part to two digits, so 0, 59 and 59 give "00:59:59"; it shows "00:00:00" while the
    /// bonus is ready.
    /// </summary>
    public string GetDailyCoinsLeftTime()
    {
        return nextTimeH.ToString("00") + ":" + nextTimeM.ToString("00") + ":" + nextTimeS.ToString("00");
    }

    /// <summary>
    /// Records now as the claim time, saved with the invariant culture so ReadRewardPlayRecords can
    /// parse it whatever the device locale. The countdown is zeroed here and filled by the next
    /// Update, which then sees today's date and marks the bonus unavailable.
    /// </summary>
    public void UpdateDailyCoinsTime()
    {
        System.DateTime nowDateTime = System.DateTime.Now;

        //update
        dailyCoinsTime = nowDateTime;
        PlayerPrefs.SetString(REWARD_DAILY_COINS_TIME_PREFIX,dailyCoinsTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
        PlayerPrefs.Save();

        //update time view
        if(nowDateTime.Year == dailyCoinsTime.Year
                && nowDateTime.Month == dailyCoinsTime.Month
                && nowDateTime.Day == dailyCoinsTime.Day)
        {
            isDailyCoinsReady = false;
            nextTimeH = nextTimeM = nextTimeS = 0;
        }
        else
        {
            isDailyCoinsReady = true;

            nextTimeH = 23 - nowDateTime.Hour;
            nextTimeM = 59 - nowDateTime.Minute;
            nextTimeS = 59 - nowDateTime.Second;

        }
    }

    public static UserRewardManager GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// 每日金币是否可领取
    /// </summary>

    public bool IsDailyCoinsReady
    {
        get
        {
            return isDailyCoinsReady;
        }
    }

    /// <summary>
    /// 本地读取记录
    /// </summary>
    private void ReadRewardPlayRecords()
    {
        // Runs the same three-way check for the play-time and level counters. With no stored date
        // they start at zero under today's date, a date on today's calendar day loads the saved
        // values, and any other date resets counters and flags to zero under today's date. The
        // daily-bonus claim time is then loaded as stored.
        string storedDate;

        System.DateTime nowDateTime = System.DateTime.Now;

        //------------ TIME REWARD------------------------------
        //日期
        storedDate = PlayerPrefs.GetString(REWARD_PLAY_TIME_DATE,string.Empty);
        // A missing key is the first-launch case.
        if(storedDate.Equals(string.Empty))
        {

            //之前没有记录，设置时间为今天
            rewardPlayTimeDateM = nowDateTime.Month;
            rewardPlayTimeDateD = nowDateTime.Day;
            PlayerPrefs.SetString(REWARD_PLAY_TIME_DATE,nowDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
            PlayerPrefs.SetInt(REWARD_PLAY_TIME_VALUE,0);
            PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "20",0);
            PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "30",0);
            PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "60",0);
            PlayerPrefs.Save();

            rewardPlayTimeValue = 0;
            rewardPlayTimeRewardedFlag20 = 0;
            rewardPlayTimeRewardedFlag30 = 0;
            rewardPlayTimeRewardedFlag60 = 0;

        }
        else
        {
            //判断之前的记录是否是今天，不是，则清除所有状态
            System.DateTime lastTimeRecord = System.DateTime.Parse(storedDate, System.Globalization.CultureInfo.InvariantCulture);

            // Only year, month and day are compared, so the counters reset at local midnight
            // whatever the time of day.
            if(lastTimeRecord.Year == nowDateTime.Year
                    && lastTimeRecord.Month == nowDateTime.Month
                    && lastTimeRecord.Day == nowDateTime.Day)
            {
                //如果是今天，读取记录
                rewardPlayTimeDateM = nowDateTime.Month;
                rewardPlayTimeDateD = nowDateTime.Day;
                rewardPlayTimeValue = PlayerPrefs.GetInt(REWARD_PLAY_TIME_VALUE,0);
                rewardPlayTimeRewardedFlag20 = PlayerPrefs.GetInt(REWARD_PLAY_TIME_FLAG  + "20",0);
                rewardPlayTimeRewardedFlag30 =PlayerPrefs.GetInt(REWARD_PLAY_TIME_FLAG  + "30",0);
                rewardPlayTimeRewardedFlag60 =  PlayerPrefs.GetInt(REWARD_PLAY_TIME_FLAG  + "60",0);

            }
            else
            {
                rewardPlayTimeDateM = nowDateTime.Month;
                rewardPlayTimeDateD = nowDateTime.Day;
                PlayerPrefs.SetString(REWARD_PLAY_TIME_DATE,nowDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
                PlayerPrefs.SetInt(REWARD_PLAY_TIME_VALUE,0);
                PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "20",0);
                PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "30",0);
                PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "60",0);
                PlayerPrefs.Save();
                rewardPlayTimeValue = 0;
                rewardPlayTimeRewardedFlag20 = 0;
                rewardPlayTimeRewardedFlag30 = 0;
                rewardPlayTimeRewardedFlag60 = 0;

            }
        }


        //------------LEVEL REWARD-------------------------------
        //日期
        storedDate = PlayerPrefs.GetString(REWARD_PLAY_LEVEL_DATE,string.Empty);
        if(storedDate.Equals(string.Empty))
        {
            //如果之前没有记录，就设置为今天

            rewardPlayLevelDateM = nowDateTime.Month;
            rewardPlayLevelDateD = nowDateTime.Day;
            PlayerPrefs.SetString(REWARD_PLAY_LEVEL_DATE,nowDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
            PlayerPrefs.SetInt(REWARD_PLAY_LEVEL_VALUE,0);
            PlayerPrefs.SetInt(REWARD_PLAY_LEVEL_FLAG,0);
            PlayerPrefs.Save();

            rewardPlayLevelValue = 0;
            rewardPlayLevelRewardedFlag = 0;


        }
        else
        {

            //如果是以前记录，且不是今天，则清除所有状态

            System.DateTime lastTimeRecord = System.DateTime.Parse(storedDate, System.Globalization.CultureInfo.InvariantCulture);
            if(lastTimeRecord.Year == nowDateTime.Year
                    && lastTimeRecord.Month == nowDateTime.Month
                    && lastTimeRecord.Day == nowDateTime.Day)
            {
                //如果是今天，读取记录

                rewardPlayLevelDateM = nowDateTime.Month;
                rewardPlayLevelDateD = nowDateTime.Day;
                rewardPlayLevelValue = PlayerPrefs.GetInt(REWARD_PLAY_LEVEL_VALUE,0);
                rewardPlayLevelRewardedFlag = PlayerPrefs.GetInt(REWARD_PLAY_LEVEL_FLAG,0);
            }
            else
            {
                //更新时间到今天，所有状态重置


                rewardPlayLevelDateM = nowDateTime.Month;
                rewardPlayLevelDateD = nowDateTime.Day;
                PlayerPrefs.SetString(REWARD_PLAY_LEVEL_DATE,nowDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
                PlayerPrefs.SetInt(REWARD_PLAY_LEVEL_VALUE,0);
                PlayerPrefs.SetInt(REWARD_PLAY_LEVEL_FLAG,0);
                PlayerPrefs.Save();

                rewardPlayLevelValue = 0;
                rewardPlayLevelRewardedFlag = 0;

            }
        }

        //---登录日期
        storedDate = PlayerPrefs.GetString(REWARD_DAILY_COINS_TIME_PREFIX,string.Empty);
        // With no stored claim, 2000-01-01 never matches today, so the bonus is ready on first
        // launch.
        if(storedDate.Equals(string.Empty))
        {
            //如果之前没有记录，就设置为2000
            dailyCoinsTime = new System.DateTime(2000,1,1);
        }
        else
        {
            dailyCoinsTime = System.DateTime.Parse(storedDate, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Finishs a level.
    /// </summary>
    public void FinishALevel()
    {
        // Counts one cleared level. On the stored day the count rises by one, and on a later day
        // it restarts at 1 and the level reward becomes claimable again. It parses the date
        // ReadRewardPlayRecords wrote, so the records must be loaded first.
        string storedDate;

        System.DateTime nowDateTime = System.DateTime.Now;
        storedDate = PlayerPrefs.GetString(REWARD_PLAY_LEVEL_DATE,string.Empty);
        System.DateTime lastTimeRecord = System.DateTime.Parse(storedDate, System.Globalization.CultureInfo.InvariantCulture);

        //如果是以前记录，且不是今天，则记录置1
        if(lastTimeRecord.Year == nowDateTime.Year
                && lastTimeRecord.Month == nowDateTime.Month
                && lastTimeRecord.Day == nowDateTime.Day)
        {
            //如果是今天，读取记录

            rewardPlayLevelDateM = nowDateTime.Month;
            rewardPlayLevelDateD = nowDateTime.Day;
            rewardPlayLevelValue++;
            PlayerPrefs.SetInt(REWARD_PLAY_LEVEL_VALUE,rewardPlayLevelValue);
            PlayerPrefs.Save();

        }
        else
        {
            //更新时间到今天，所有状态重置

            rewardPlayLevelDateM = nowDateTime.Month;
            rewardPlayLevelDateD = nowDateTime.Day;

            rewardPlayLevelValue = 1;
            PlayerPrefs.SetString(REWARD_PLAY_LEVEL_DATE,nowDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
            PlayerPrefs.SetInt(REWARD_PLAY_LEVEL_VALUE,rewardPlayLevelValue);
            PlayerPrefs.SetInt(REWARD_PLAY_LEVEL_FLAG,0);
            PlayerPrefs.Save();

            rewardPlayLevelRewardedFlag = 0;

        }
    }

    public void FinishNSeconds(int s)
    {
        // Banks s seconds of play the same way: they are added to today's total, or on a new day
        // the total becomes s and all three time flags are cleared. OnApplicationPause passes the
        // seconds of the session that just ended.
        string storedDate;

        System.DateTime nowDateTime = System.DateTime.Now;

        storedDate = PlayerPrefs.GetString(REWARD_PLAY_TIME_DATE,string.Empty);
        Debug.Log("FinishNMinutes  enter  s=" + s);

        //记录本次玩的时间
        {
            System.DateTime lastTimeRecord = System.DateTime.Parse(storedDate, System.Globalization.CultureInfo.InvariantCulture);

            //如果是以前记录，且不是今天，则记录置1
            if(lastTimeRecord.Year == nowDateTime.Year
                    && lastTimeRecord.Month == nowDateTime.Month
                    && lastTimeRecord.Day == nowDateTime.Day)
            {
                //如果是今天，读取记录
                Debug.Log("FinishNMinutes  enter  played today  rewardPlayTimeValue=" + rewardPlayTimeValue);

                rewardPlayTimeDateM = nowDateTime.Month;
                rewardPlayTimeDateD = nowDateTime.Day;
                rewardPlayTimeValue += s;
                PlayerPrefs.SetInt(REWARD_PLAY_TIME_VALUE,rewardPlayTimeValue);
                PlayerPrefs.Save();

            }
            else
            {
                //更新时间到今天，所有状态重置

                rewardPlayTimeDateM = nowDateTime.Month;
                rewardPlayTimeDateD = nowDateTime.Day;

                // A session from 23:50 to 00:10 thus counts its full 1200 seconds toward the new
                // day.
                rewardPlayTimeValue = s;
                PlayerPrefs.SetString(REWARD_PLAY_TIME_DATE,nowDateTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
                PlayerPrefs.SetInt(REWARD_PLAY_TIME_VALUE,rewardPlayTimeValue);
                PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "20",0);
                PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "30",0);
                PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "60",0);
                PlayerPrefs.Save();

                rewardPlayTimeRewardedFlag20 = 0;
                rewardPlayTimeRewardedFlag30 = 0;
                rewardPlayTimeRewardedFlag60 = 0;


            }
        }
    }

    #region PUBLIC FUNCTION

    /// <summary>
    /// Ready only when today's level reward is unclaimed and at least 6 levels are cleared; with 5
    /// cleared it returns false.
    /// </summary>
    public bool IsRewardLevelReadyToday()
    {
        //已经奖励过
        if(IsRewardLevelToday())
        {
            return false;
        }

        //还没有通关
        if(rewardPlayLevelValue < 6)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// True when any threshold, checked as 20, 30 and then 60 minutes, is reached and still
    /// unclaimed.
    /// </summary>
    public bool IsRewardTimeReadyToday()
    {
        if(IsRewardTimeReadyToday(20))
        {
            return true;
        }

        if(IsRewardTimeReadyToday(30))
        {
            return true;
        }

        if(IsRewardTimeReadyToday(60))
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Minutes are turned into seconds, so 30 needs 1800 played seconds, read from the value Update
    /// last computed.
    /// </summary>
    public bool IsRewardTimeReadyToday(int time)
    {
        //已经奖励过
        if(IsRewardTimeToday(time))
        {
            return false;
        }

        //还没有玩够时间
        if(GetPlayedSecondsToday() < time * 60)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 是否已经领取奖励
    /// </summary>
    public bool IsRewardLevelToday()
    {
        return rewardPlayLevelRewardedFlag == 1;

    }

    /// <summary>
    /// Only 20, 30 and 60 map to a flag. Any other value counts as unclaimed, so
    /// IsRewardTimeReadyToday(45) becomes true at 2700 seconds.
    /// </summary>
    public bool IsRewardTimeToday(int time)
    {
        switch(time)
        {
        case 20:
        case 30:
        case 60:

            switch(time)
            {
            case 20:
                return IsRewardTimeToday20();

            case 30:
                return IsRewardTimeToday30();

            case 60:
                return IsRewardTimeToday60();
            }

            break;
        }

        return false;
    }

    public bool IsRewardTimeToday20()
    {
        return rewardPlayTimeRewardedFlag20 == 1;
    }

    public bool IsRewardTimeToday30()
    {
        return rewardPlayTimeRewardedFlag30 == 1;
    }

    public bool IsRewardTimeToday60()
    {
        return rewardPlayTimeRewardedFlag60 == 1;
    }

    //finish levels reward
    public int GetFinishedLevelToday()
    {
        // Changes only in FinishALevel and when ReadRewardPlayRecords reloads the records.
        return rewardPlayLevelValue;
    }

    /// <summary>
    /// 获取今天到现在玩的秒数
    /// </summary>
    public int GetPlayedSecondsToday()
    {
        return rewardPlayedTimeSeconds;
    }	

    /// <summary>
    /// Checks no readiness itself; IsRewardLevelReadyToday is the readiness test. The flag is saved
    /// before 600 coins are added.
    /// </summary>
    public void FinishLevelReward()
    {
        //更新记录
        PlayerPrefs.SetInt(REWARD_PLAY_LEVEL_FLAG,1);
        PlayerPrefs.Save();

        //更新状态
        rewardPlayLevelRewardedFlag = 1;

        UserManager.GetInstance().AddCorns(600);

        MessageWindow.GetInstance().ShowWarning("Coins rewarded. Have fun!");
        Umeng.GA.Bonus(600,Umeng.GA.BonusSource.Source3);


    }

    /// <summary>
    /// Same pattern as FinishLevelReward for the 20-minute flag, granting 300 coins; only that
    /// threshold's key is written.
    /// </summary>
    public void FinishTimeReward20()
    {
        //更新记录
        PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "20",1);
        PlayerPrefs.Save();

        //更新状态
        rewardPlayTimeRewardedFlag20 = 1;

        UserManager.GetInstance().AddCorns(300);
        MessageWindow.GetInstance().ShowWarning("Coins rewarded. Have fun!");
        Umeng.GA.Bonus(300,Umeng.GA.BonusSource.Source4);

    }

    /// <summary>
    /// Claims the 30-minute reward for 200 coins, writing only its own flag key.
    /// </summary>
    public void FinishTimeReward30()
    {
        //更新记录
        PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "30",1);
        PlayerPrefs.Save();

        //更新状态
        rewardPlayTimeRewardedFlag30 = 1;

        UserManager.GetInstance().AddCorns(200);
        MessageWindow.GetInstance().ShowWarning("Coins rewarded. Have fun!");
        Umeng.GA.Bonus(200,Umeng.GA.BonusSource.Source6);
    }

    /// <summary>
    /// Claims the 60-minute reward for 500 coins, writing only its own flag key.
    /// </summary>
    public void FinishTimeReward60()
    {
        //更新记录
        PlayerPrefs.SetInt(REWARD_PLAY_TIME_FLAG + "60",1);
        PlayerPrefs.Save();

        rewardPlayTimeRewardedFlag60 = 1;

        UserManager.GetInstance().AddCorns(500);
        MessageWindow.GetInstance().ShowWarning("Coins rewarded. Have fun!");
        Umeng.GA.Bonus(500,Umeng.GA.BonusSource.Source7);

    }
    #endregion

    #region DEBUG

    /// <summary>
    /// Appends m and a newline to the label text, so messages accumulate.
    /// </summary>
    public void PrintDebugMessageOnScreen(string m)
    {
        if(_debugLabel == null)
        {
            return;
        }

        _debugLabel.text += (m + "\n");
    }

    #endregion

    /// <summary>
    /// Going to the background banks the seconds since the round started and restarts the clock.
    /// Coming back reads the records again, as it may be a later day, and restarts the clock, so
    /// time spent in the background is never counted.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        PrintDebugMessageOnScreen("OnApplicationPause ================== pause=" + pause);
        PrintDebugMessageOnScreen("OnApplicationPause  _startInitFlag=" + _startInitFlag);

        // Does nothing once Start has run; otherwise it loads the records before they are used
        // below.
        InitRewardRecords();
        System.DateTime nowDateTime = System.DateTime.Now;
        if(pause)
        {
            //从前台进入到后台
            //记录时间

            if(_startInitFlag)
            {
                // For example, a round started at 10:00:00 and paused at 10:05:30 banks 330
                // seconds.
                int elapsedSeconds = (int)nowDateTime.Subtract(thisRoundStartTime).TotalSeconds;
                PrintDebugMessageOnScreen("OnApplicationPause  finish seconds = " + elapsedSeconds);
                FinishNSeconds(elapsedSeconds);
            }

            // The clock restarts after banking because rewardPlayTimeValue now includes those
            // seconds, and Update would otherwise count them twice.
            thisRoundStartTime = System.DateTime.Now;

        }
        else
        {
            //从后台进入到前台
            ReadRewardPlayRecords();
            thisRoundStartTime = System.DateTime.Now;
        }

    }


    //REVIEW REWARD
    public bool ReviewRewarded
    {
        // Read from PlayerPrefs on each access; a missing key reads as false.
        get
        {
            return PlayerPrefs.GetInt(REVIEW_REWARD_RECORD,0) == 1;
        }
        set
        {
            // Stored as 1 or 0 and saved at once.
            PlayerPrefs.SetInt(REVIEW_REWARD_RECORD,value == true ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    //FACEBOOK
    public bool FacebookLoginRewarded
    {
        // Works like ReviewRewarded under its own key.
        get
        {
            return PlayerPrefs.GetInt(FACEBOOK_LOGIN_REWARD_RECORD,0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(FACEBOOK_LOGIN_REWARD_RECORD,value == true ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
}
