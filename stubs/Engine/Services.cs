// Stand-in for the Unity engine's services: simulated Time, Input fed by the host's commands,
// Application settings given at the start, Debug logging through Application.logMessageReceived,
// PlayerPrefs kept in a file, Screen, and the offline answers of Social, ScreenCapture and
// Application.OpenURL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale { get; set; } = 1;
        internal static void Advance(float step) { deltaTime = step * timeScale; time += deltaTime; realtimeSinceStartup += step; }
        internal static void Reset() { deltaTime = time = realtimeSinceStartup = 0; timeScale = 1; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        internal static void KeyDown(KeyCode key) { if (held.Add(key)) down.Add(key); }
        internal static void KeyUp(KeyCode key) { if (held.Remove(key)) up.Add(key); }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Reset() { held.Clear(); EndFrame(); mousePosition = Vector3.zero; }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, while Unity reports the real window or display size.
        /// </summary>
        public static int width => 750;
        public static int height => 1334;
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        static string dataPath;
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; PlayerPrefs.Reload(); }
        }
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        /// <summary>
        /// These names are fixed here, while Unity reads them from the player settings.
        /// </summary>
        public static string productName => "Cards 2048";
        public static string identifier => "com.example.cards2048";
        /// <summary>
        /// The call only logs here, while Unity opens the address.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
        internal static void Log(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
        internal static void Reset() => logMessageReceived = null;
        static Application() { dataPath = Path.Combine(Environment.CurrentDirectory, "userdata"); }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get; set; }
        public static void Log(object message) => Application.Log(message?.ToString() ?? "Null", "", LogType.Log);
        public static void LogError(object message) => Application.Log(message?.ToString() ?? "Null", "", LogType.Error);
        public static void LogException(Exception e) => Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

        internal static void Reload() => values = null;
        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.LastIndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
                    }
                return values;
            }
        }
        static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        /// <summary>
        /// The file is rewritten on every change here, while Unity keeps changes in memory until
        /// PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public static class Social
    {
        public sealed class LocalUser
        {
            public bool authenticated => false;
            /// <summary>
            /// Sign-in always fails at once here, while Unity asks the active social platform.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("Social: sign-in refused (no accounts here)");
                callback(false);
            }
        }
        public sealed class Platform
        {
            public void ShowLeaderboardUI() => Debug.Log("Social: leaderboard");
        }
        public static LocalUser localUser { get; } = new LocalUser();
        public static Platform Active { get; } = new Platform();
    }

    public static class ScreenCapture
    {
        static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        /// <summary>
        /// A fixed image is written at once here, while Unity captures the rendered screen at the
        /// end of the frame.
        /// </summary>
        public static void CaptureScreenshot(string path) => File.WriteAllBytes(path, BlankPng);
    }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        internal static string pendingClick;
        /// <summary>True in the frame the host clicked a button with this label (command `gui LABEL`).</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            // Position and style are ignored here, and the label alone decides the result, while
            // Unity checks the pointer against the rect.
            if (pendingClick != text) return false;
            pendingClick = null;
            return true;
        }
    }
}
