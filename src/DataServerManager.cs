using System;
using UnityEngine;

/// <summary>
/// The game's client for its data server: uploads the player's record (name, high score, stage, coins).
/// </summary>
public class DataServerManager {
    private static DataServerManager _instance;

    [Serializable]
    private class UserData {
        public string name;
        public int highScore;
        public int stage;
        public int corns;
    }

    public static DataServerManager GetInstance() {
        if (_instance == null) {
            _instance = new DataServerManager();
        }

        return _instance;
    }

    public void UploadUserData() {
        UserManager user = UserManager.GetInstance();
        UserData data = new UserData();
        data.name = user.GetUserName();
        data.highScore = user.GetHighScore();
        data.stage = user.Stage;
        data.corns = user.Corns;
        DataServer.Upload(JsonUtility.ToJson(data));
    }
}
