// Stand-in for the game engine: input, time, scenes, the screen, saved preferences and the device's
// outputs, which print one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// The host sets the mouse and the key for one frame; the player loop clears the press and the
    /// key after it.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mousePressed;
        public static KeyCode keyPressed;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mousePressed;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyPressed;
        }
    }

    /// <summary>
    /// Scaled time: it stops while timeScale is 0. The clocks are kept as doubles so that many short
    /// frames add up to whole seconds.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;
        internal static double clock;
        internal static double levelClock;

        public static float time
        {
            get { return (float)clock; }
        }

        public static float timeSinceLevelLoad
        {
            get { return (float)levelClock; }
        }
    }

    public static class Application
    {
        public static int loadedLevel;

        /// <summary>
        /// The scene that the last LoadLevel asked for (an index or a name): the host loads it after
        /// the frame.
        /// </summary>
        public static object requestedLevel;

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static void LoadLevel(int index)
        {
            requestedLevel = index;
        }

        public static void LoadLevel(string name)
        {
            requestedLevel = name;
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
        public static ScreenOrientation orientation;
    }

    /// <summary>
    /// Kept in memory; Save writes them to the file that the host named in Open, if any.
    /// </summary>
    public static class PlayerPrefs
    {
        public static readonly Dictionary<string, object> stored = new Dictionary<string, object>();
        static string file;

        public static void Open(string path)
        {
            stored.Clear();
            file = path;
            if (path == null || !File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { '\t' }, 3);
                stored[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[1] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
            }
        }

        public static void Save()
        {
            if (file == null)
            {
                return;
            }
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in stored)
            {
                string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(file, lines);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return stored.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key)
        {
            object value;
            return stored.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetInt(string key, int value)
        {
            stored[key] = value;
        }

        public static void SetString(string key, string value)
        {
            stored[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            stored[key] = value;
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("vibration");
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("console: " + message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("console: warning: " + message);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }
}
