// Stand-in for Unity's static services: Time, Input, Mathf, Random, Application, Social and
// PlayerPrefs, plus SceneManager for the start. PlayerPrefs keeps its values in a plain text file
// (see README), one "key<TAB>type<TAB>value" line each, so a later run sees them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineLoop.KeyDown(key);
    }

    public static class Mathf
    {
        // Halves round to even, as Unity's does.
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        // The maximum is left out.
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    }

    public static class Application
    {
        public static void OpenURL(string url) => EngineLoop.Report($"open {url}");

        public static void Quit() => EngineLoop.Quit();
    }

    public static class Social
    {
        public static Local Active = new Local();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) =>
            Active.ReportProgress(achievementID, progress, callback);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, (string type, string value)> values;
        static string path;

        /// <summary>The file the values are kept in: PLAYERPREFS_FILE, or PlayerPrefs.txt in the working folder.</summary>
        public static string FilePath
        {
            get => path ??= Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
            set { path = value; values = null; }
        }

        public static int GetInt(string key) => Get(key, "int") is string v ? int.Parse(v) : 0;
        public static void SetInt(string key, int value) => Set(key, "int", value.ToString());
        public static void SetFloat(string key, float value) => Set(key, "float", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static string GetString(string key) => Get(key, "string") ?? "";
        public static void SetString(string key, string value) => Set(key, "string", value);

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }

        public static void Save() =>
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value.type + "\t" + Escape(p.Value.value)));

        static Dictionary<string, (string type, string value)> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, (string, string)>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var parts = line.Split('\t');
                        if (parts.Length == 3) values[parts[0]] = (parts[1], Unescape(parts[2]));
                    }
                return values;
            }
        }

        static string Get(string key, string type) =>
            Values.TryGetValue(key, out var v) && v.type == type ? v.value : null;

        static void Set(string key, string type, string value)
        {
            Values[key] = (type, value);
            Save();
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");

        static string Unescape(string s) =>
            s.Replace("\\\\", "\u0001").Replace("\\t", "\t").Replace("\\n", "\n").Replace("\u0001", "\\");
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Stand-in for the achievements service: records each report for the start's printout.</summary>
    public class Local
    {
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            EngineLoop.Report($"achievement {achievementID} {progress}");
            callback?.Invoke(true);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>What the scene files hold in Unity: the code that builds a scene by name, handed in by the start.</summary>
        public static Action<string> sceneBuilder;

        /// <summary>Destroys the loaded scene's objects, then builds the named one.</summary>
        public static void LoadScene(string sceneName)
        {
            EngineLoop.Clear();
            sceneBuilder(sceneName);
        }
    }
}
