using System.IO;
using UnityEngine;

/// <summary>
/// Named binary records kept as files in the game's data folder, so they last between runs.
/// </summary>
public class DataManager {

    public static byte[] loadRecord(string name) {
        string path = Path.Combine(Application.persistentDataPath, name);
        if (!File.Exists(path)) {
            return new byte[0];
        }
        return File.ReadAllBytes(path);
    }

    public static void saveRecord(string name, byte[] data) {
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, name), data);
    }
}
