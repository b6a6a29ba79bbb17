// Stand-ins for Unity's Time, Input, Application, PlayerPrefs and Debug, and for the Android Java
// bridge. Input comes from the host (Host.Click, Host.Press); Application.OpenURL and every Java
// call are recorded for the host to read; PlayerPrefs are kept in a file that Save writes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double m_Time, m_SinceLoad;
        public static float timeScale = 1;
        public static float time { get { return (float)m_Time; } }
        public static float timeSinceLevelLoad { get { return (float)m_SinceLoad; } }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { None, Backspace = 8, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static bool mouseDown;

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>By key name, e.g. "return" or "escape".</summary>
        public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(Key(name)); }
        static KeyCode Key(string name)
        {
            foreach (KeyCode k in Enum.GetValues(typeof(KeyCode)))
                if (k.ToString().ToLowerInvariant() == name.Replace(" ", "")) return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>The scene loads at the end of the frame; the last request of a frame wins.</summary>
        public static void LoadLevel(int index) { World.pendingLoad = index; }
        public static void LoadLevel(string name) { World.pendingLoad = name; }
        public static void OpenURL(string url) { Host.openedUrls.Add(url); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (s_Prefs == null)
                {
                    s_Prefs = new Dictionary<string, string>();
                    if (File.Exists(Host.prefsPath))
                        foreach (string line in File.ReadAllLines(Host.prefsPath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) s_Prefs[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                        }
                }
                return s_Prefs;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v;
            return Prefs.TryGetValue(key, out v) ? int.Parse(v) : defaultValue;
        }
        public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Prefs)
                lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
            File.WriteAllLines(Host.prefsPath, lines);
        }

        internal static void Forget() { s_Prefs = null; }
    }

    /// <summary>Writes into Host.log (and to the console while Host.echo is set).</summary>
    public static class Debug
    {
        public static void Log(object message) { Host.Write(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Host.Write("Error: " + message); }
        /// <summary>
        /// Draws nothing here; in Unity it draws a line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    /// <summary>The device side of a Java object: each call is recorded in Host.androidCalls.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args) { Host.androidCalls.Add(new Host.JavaCall(className, methodName, args)); }
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Host.androidCalls.Add(new Host.JavaCall(className, methodName, args));
            // No Java runs. T gets a fresh object with the same class name when T is
            // AndroidJavaObject, and its default otherwise, whereas Unity returns what the Java
            // method gives.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
