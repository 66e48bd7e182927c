// Stand-in for the Unity engine's services: Time, Debug, Application, PlayerPrefs and Resources.
// PlayerPrefs keeps its values in a file between runs; the file's path is a setting.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public const float fixedStep = 0.02f;
        public static float timeScale = 1;
        /// <summary>The frame's time, scaled; inside FixedUpdate, the fixed step.</summary>
        public static float deltaTime { get { return Engine.inFixedStep ? fixedStep : Engine.frameDelta; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log: " + message); }
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        /// <summary>This game's platform.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>The scene switches after the current frame.</summary>
        public static void LoadLevel(string name) { Engine.RequestScene(name); }
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the values are kept in.</summary>
        public static string path = "playerprefs.txt";
        static Dictionary<string, int> values;
        static string loadedFrom;

        internal static void Forget() { values = null; }

        static Dictionary<string, int> Values()
        {
            if (values != null && loadedFrom == path) return values;
            values = new Dictionary<string, int>();
            loadedFrom = path;
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.LastIndexOf('=');
                    int v;
                    if (eq > 0 && int.TryParse(line.Substring(eq + 1), out v)) values[line.Substring(0, eq)] = v;
                }
            return values;
        }

        public static int GetInt(string key, int defaultValue) { int v; return Values().TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values()[key] = value; }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values()) lines.Add(pair.Key + "=" + pair.Value);
            lines.Sort(StringComparer.Ordinal);
            File.WriteAllLines(path, lines);
        }

        /// <summary>Every saved value, for the start program's `prefs` command.</summary>
        public static IEnumerable<KeyValuePair<string, int>> All() { return new SortedDictionary<string, int>(Values(), StringComparer.Ordinal); }
    }

    public static class Resources
    {
        public static Object Load(string path) { Object o; return Engine.resources.TryGetValue(path, out o) ? o : null; }
        public static Object Load(string path, Type type) { Object o = Load(path); return o != null && type.IsInstanceOfType(o) ? o : null; }
    }
}
