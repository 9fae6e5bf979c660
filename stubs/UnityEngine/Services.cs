// Stand-in for the Unity engine (not Unity's code): saved prefs, the remote settings server, resources
// and the log. PlayerPrefs and RemoteSettings are key=value files in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    internal static class KeyValueFile
    {
        public static Dictionary<string, string> Read(string path)
        {
            return !File.Exists(path) ? new Dictionary<string, string>() : File.ReadAllLines(path)
                .Where(line => line.Contains('='))
                .Select(line => line.Split('=', 2))
                .ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());
        }
    }

    /// <summary>Kept in PlayerPrefs.txt in the working folder, so values last between runs.</summary>
    public static class PlayerPrefs
    {
        private const string FILE = "PlayerPrefs.txt";
        private static Dictionary<string, string> _values;
        private static Dictionary<string, string> Values { get { return _values ?? (_values = KeyValueFile.Read(FILE)); } }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
            Save();
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        private static void Save()
        {
            File.WriteAllLines(FILE, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    /// <summary>Stands in for the remote settings server: a key=value file named by the setting REMOTE_SETTINGS,
    /// RemoteSettings.txt in the working folder when unset; with no file every value is its default.</summary>
    public static class RemoteSettings
    {
        public delegate void UpdatedEventHandler();
        public static event UpdatedEventHandler Updated;
        private static Dictionary<string, string> _values;

        private static Dictionary<string, string> Values
        {
            get { return _values ?? (_values = KeyValueFile.Read(Environment.GetEnvironmentVariable("REMOTE_SETTINGS") ?? "RemoteSettings.txt")); }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        /// <summary>Reads the file again and tells the listeners.</summary>
        public static void ForceUpdate()
        {
            _values = null;
            Updated?.Invoke();
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>A text file Resources/path.* beside the binaries, or null.</summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { text = File.ReadAllText(file) };
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }
}
