// Stand-in for the engine's Time, Random, Debug, Input, Application and JsonUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    /// <summary>The engine's random numbers: the int Range leaves out its upper bound; InitState sets the seed.</summary>
    public static class Random
    {
        static System.Random _random = new System.Random();

        public static void InitState(int seed) { _random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }
        /// <summary>
        /// This never returns max, because NextDouble stays below 1. Unity's float Range can return
        /// both bounds.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
        /// <summary>
        /// The value lies in [0, 1) here, while Unity's Random.value can also be exactly 1.
        /// </summary>
        public static float value { get { return (float)_random.NextDouble(); } }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    /// <summary>Writes the engine's log to standard error.</summary>
    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message, LogType.Warning); }
        public static void LogError(object message) { Write("Error: ", message, LogType.Error); }
        public static void LogException(Exception exception) { Write("Exception: ", exception, LogType.Exception); }

        static void Write(string kind, object message, LogType type = LogType.Log)
        {
            if (!unityLogger.logEnabled) return;
            Console.Error.WriteLine(kind + message);
            Application.Logged(message + "", type);
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>Touches on the screen; the start sets them with SetTouches.</summary>
    public static class Input
    {
        static Touch[] _touches = new Touch[0];

        public static int touchCount { get { return _touches.Length; } }
        public static Touch GetTouch(int index) { return _touches[index]; }
        public static void SetTouches(params Touch[] touches) { _touches = touches; }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Application
    {
        /// <summary>Told of every message the log writes.</summary>
        public static event LogCallback logMessageReceived;

        internal static void Logged(string message, LogType type)
        {
            LogCallback received = logMessageReceived;
            if (received != null) received(message, "", type);
        }

        /// <summary>The last address given to OpenURL (there is no browser to open it).</summary>
        public static string lastOpenedURL { get; private set; }
        /// <summary>
        /// The value is fixed at Android on any machine, while Unity reports the platform the game
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>The folder that keeps the game's saved data: $GAME_DATA_DIR, else a folder in the user's data folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "match3");
                if (dir != _createdDir)
                {
                    Directory.CreateDirectory(dir);
                    _createdDir = dir;
                }
                return dir;
            }
        }

        static string _createdDir;

        public static void OpenURL(string url)
        {
            lastOpenedURL = url;
            Debug.Log("OpenURL " + url);
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// System.Text.Json also writes public properties and skips private [SerializeField]
        /// fields. Unity's JsonUtility writes only public and [SerializeField] fields, never
        /// properties.
        /// </summary>
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), Options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, Options); }
    }

    /// <summary>Preferences kept in a file in Application.persistentDataPath, so they last between runs.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> _values;
        static string _loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                string path = FilePath;
                if (_values == null || _loadedFrom != path)
                {
                    _loadedFrom = path;
                    _values = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                        : new Dictionary<string, string>();
                }
                return _values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) && int.TryParse(v, out int i) ? i : defaultValue;
        }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static float GetFloat(string key, float defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
        }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
        /// <summary>
        /// Only this call writes the file. Unity also writes PlayerPrefs to disk on its own when
        /// the application quits.
        /// </summary>
        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
    }
}
