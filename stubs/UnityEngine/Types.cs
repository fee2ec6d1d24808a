// Stand-in for the Unity engine's value types, time, random numbers, saved settings, application,
// sound, animation and camera (Unity is not on these machines). Sound and animation play nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 one = new Vector3(1, 1, 1);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>t is held to 0..1, and the ends give a and b exactly.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x * (1 - t) + b.x * t, a.y * (1 - t) + b.y * t, a.z * (1 - t) + b.z * t);
        }

        /// <summary>
        /// Exact per-component equality in this stub, unlike Unity, where == is also true for
        /// vectors that are merely very close.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => Numbers.List(x, y, z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public static readonly Color white = new Color(1, 1, 1, 1);

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => Numbers.List(r, g, b, a);
    }

    static class Numbers
    {
        internal static string List(params float[] values) =>
            "(" + string.Join(", ", Array.ConvertAll(values, v => v.ToString("0.##", CultureInfo.InvariantCulture))) + ")";
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>From min to max, leaving out max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at the frame step in this stub, unlike Unity, where deltaTime is the measured time
        /// of the last frame.
        /// </summary>
        public static float deltaTime => Engine.Step;
    }

    /// <summary>Saved settings, kept in a plain text file in Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom == FilePath) return values;
                loadedFrom = FilePath;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                        values[line.Split('\t')[0]] = line.Substring(line.IndexOf('\t') + 1);
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out var value) ? value : "";
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string persistentDataPath =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PrizeLadderQuiz");

        /// <summary>Replaces the current scene with a fresh build at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pending = index;
        public static void LoadLevel(string name) => Engine.pending = Engine.IndexOf(name);
        public static void Quit() => Engine.quit = true;

        /// <summary>There is no network here: the address is printed, not opened.</summary>
        public static void OpenURL(string url) => Console.WriteLine("Open in a browser: " + url);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animation : Behaviour
    {
        public void Play() { }
    }

    /// <summary>
    /// Camera.main here checks no tag, unlike Unity, where it gives only an enabled camera tagged
    /// MainCamera.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>The first live camera.</summary>
        public static Camera main => Engine.FirstCamera();
    }
}
