/*
 * Holds the player's saved profile as a lazily created single instance and keeps it in a fixed
 * 25-byte record through DataManager. The constructor loads and parses the record, falling back to
 * defaults when its length is wrong, and most setters change one field and then Flush the whole
 * record again. Coin changes are clamped to 0..9999999 and also uploaded through
 * DataServerManager, while the ad flag is stored apart in PlayerPrefs.
 */
using System;
using System.Text;
using UnityEngine;

public class UserManager {
    private static UserManager _instance;

    private const String RECORD_NAME = "UserRecord";
    /// <summary>
    /// Layout: name in bytes 0 to 9, high score in 10 to 13, stage in 14 to 17 and corns in 18 to
    /// 21, then one byte each for Plus2Min, Plus5Min and the review flag at 22, 23 and 24.
    /// </summary>
    private const int RECORD_LEN = 25;
    private const int NAME_LEN = 10;

    private int _highScore;
    private string _name;
    private int _stage;
    private int _corns;
    private bool _plus2Min;
    private bool _plus5Min;
    private bool _notifiedForReview;

    private String _lastPlayDate;

    public int CONTINUE_COST_CORNS = 500;
    public int CHUI_COST_CORNS = 300;
    public int HINT_COST_CORNS = 50;
    public int REFRESH_COST_CORNS = 50;
    public int TIMEPLUS_COST_CORNS = 100;

    private UserManager() {
        Init();
    }

    private const String AD_DISABLE_RECORD = "AdDisableRecord";

    public bool AdDisabled {
        set {
            // Writes through to PlayerPrefs and saves at once, independent of the 25-byte record
            // and Flush.
            PlayerPrefs.SetInt(AD_DISABLE_RECORD, value == false ? 0 : 1);
            PlayerPrefs.Save();
        }

        get {
            // Anything other than 1 reads as false, including the default 0 when nothing was
            // stored.
            int intValue = PlayerPrefs.GetInt(AD_DISABLE_RECORD, 0);
            return intValue == 1;
        }
    }
    
    public static UserManager GetInstance() {
        if (_instance == null) {
            _instance = new UserManager();
        }

        return _instance;
    }

    void InitDefault() {
        _highScore = 0;

        _name = "HIGH SCORE";
        _stage = 1;
        _corns = 2000;

        _plus2Min = false;
        _plus5Min = false;
        _notifiedForReview = false;
    }

    /// <summary>
    /// Each of the three assignments persists on its own, with two Flush calls and one PlayerPrefs
    /// save. Name, score, stage and corns are left alone.
    /// </summary>
    public void ResetRecords() {
        Plus2Min = false;
        Plus5Min = false;
        AdDisabled = false;
    }

    void Init() {
        ParseRecord(DataManager.loadRecord(RECORD_NAME));
        
    }

    void ParseRecord(byte[] data) {
        // Any length other than 25 resets every field to its default and writes that default
        // record back, so the next load parses cleanly.
        if (data.Length == 0 || data.Length != RECORD_LEN) {
            Debug.Log("User data parse record failed.");
            InitDefault();
            Flush();
            return;
        }

        Debug.Log("User data parse record succeed.");

        _name = System.Text.Encoding.Default.GetString(data, 0, NAME_LEN);
        // Values are read with BitConverter at the same offsets Flush writes them, so the two
        // methods must change together.
        _highScore = BitConverter.ToInt32(data, 10);
        _stage = System.BitConverter.ToInt32(data, 14);
        _corns = System.BitConverter.ToInt32(data, 18);
        _plus2Min = System.BitConverter.ToBoolean(data, 22);
        _plus5Min = System.BitConverter.ToBoolean(data, 23);
        _notifiedForReview = System.BitConverter.ToBoolean(data, 24);
    }

    public void Flush() {
        byte[] recordBuffer = new byte[RECORD_LEN];

        // The bytes of the name are copied, at most NAME_LEN of them. The unused bytes of the
        // name field stay zero.
        byte[] nameBytes = System.Text.Encoding.Default.GetBytes(_name);
        BufferTool.CopyMemory(recordBuffer, 0, nameBytes, 0, Math.Min(nameBytes.Length, NAME_LEN));
        BufferTool.CopyMemory(recordBuffer, 10, BitConverter.GetBytes(_highScore), 0, 4);
        BufferTool.CopyMemory(recordBuffer, 14, BitConverter.GetBytes(_stage), 0, 4);
        BufferTool.CopyMemory(recordBuffer, 18, BitConverter.GetBytes(_corns), 0, 4);
        BufferTool.CopyMemory(recordBuffer, 22, BitConverter.GetBytes(_plus2Min), 0, 1);
        BufferTool.CopyMemory(recordBuffer, 23, BitConverter.GetBytes(_plus5Min), 0, 1);
        BufferTool.CopyMemory(recordBuffer, 24, BitConverter.GetBytes(_notifiedForReview), 0, 1);

        DataManager.saveRecord(RECORD_NAME, recordBuffer);
    }

    public void SetUserName(String name) {
        if (name.Equals(String.Empty)) {
            _name = "HIGH SCORE";
        } else if (name.Length > NAME_LEN) {
            _name = name.Substring(0, NAME_LEN);
        } else {
            _name = name;
        }
        // A name of characters that take more than one byte is cut further, a whole character at
        // a time, so that its bytes fit the field.
        while (System.Text.Encoding.Default.GetByteCount(_name) > NAME_LEN) {
            _name = _name.Substring(0, _name.Length - 1);
        }

        Flush();
    }

    public String GetUserName() {
        if (this._name == null) {
            return "HIGH SCORE";
        }
        if (this._name.Equals(String.Empty)) {
            return "HIGH SCORE";
        }
        if (this._name.Length <= 0) {
            return "HIGH SCORE";
        }
        return this._name;
    }

    public void SetNewHighScore(int newHighScore) {
        this._highScore = newHighScore;
        Flush();
    }

    public int GetHighScore() {
        return this._highScore;
    }

    public int Stage {
        set { 
            this._stage = value; 
            Flush();
        }
        get { return this._stage; }
    }

    // 奖励一次@coins个币，当前最大值9999999，已经超过9999999，就保持9999999不动
    public void AddCorns(int coins) {
        // 9999990 plus 20 would be 10000010, so it is clamped to 9999999. Every call also flushes
        // and uploads.
        this._corns += coins;
        if (this._corns > 9999999) {
            this._corns = 9999999;
        }

        Flush();
        DataServerManager.GetInstance().UploadUserData();
    }

    // 使用@coins个币
    public void UseCorns(int coins) {
        // Spending 50 from 30 leaves 0, not -20.
        this._corns -= coins;
        if (this._corns < 0) {
            this._corns = 0;
        }

        Flush();
        DataServerManager.GetInstance().UploadUserData();
    }

    // 设置币的个数
    public int Corns {
        // Clamps to 0..9999999 in both directions, where AddCorns and UseCorns each clamp only one
        // side.
        set {
            this._corns = value;
            if (this._corns < 0) {
                this._corns = 0;
            }

            if (this._corns > 9999999) {
                this._corns = 9999999;
            }

            Flush();
            DataServerManager.GetInstance().UploadUserData();
        }

        get { return this._corns; }
    }

    public bool Plus2Min {
        set { 
            this._plus2Min = value; 
            Flush();
        }
        get { return this._plus2Min; }
    }

    public bool Plus5Min {
        set { 
            this._plus5Min = value; 
            Flush();
        }
        get { return this._plus5Min; }
    }

    public bool NotifiedForReview {
        // Unlike the other setters, this one does not Flush, so the value reaches storage with the
        // next Flush.
        set { this._notifiedForReview = value; }
        get { return this._notifiedForReview; }
    }
}
