// Stand-in for the rest of the Unity engine that the scripts call: sound (printed as lines),
// player preferences (kept for the run), quality settings, maths and vectors.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    /// <summary>Prints each clip that it plays.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public void Play() { Engine.Print("sound: " + clip.name + (loop ? " (loop)" : string.Empty)); }
        public void Stop() { Engine.Print("sound stopped: " + clip.name); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Engine.Print("sound: " + clip.name + (volumeScale == 1f ? string.Empty : " (volume " + volumeScale.ToString(CultureInfo.InvariantCulture) + ")"));
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>The saved entries, for the example to print.</summary>
        public static readonly SortedDictionary<string, object> entries = new SortedDictionary<string, object>();
        public static void SetInt(string key, int value) { entries[key] = value; }
        public static int GetInt(string key) { object v; return entries.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static void SetString(string key, string value) { entries[key] = value; }
        public static string GetString(string key) { object v; return entries.TryGetValue(key, out v) ? v as string ?? string.Empty : string.Empty; }
        public static bool HasKey(string key) { return entries.ContainsKey(key); }
        public static void DeleteAll() { entries.Clear(); }
    }

    public static class QualitySettings
    {
        internal static int level = 3;
        /// <summary>
        /// The six names are fixed here, while Unity takes them from the project's quality
        /// settings.
        /// </summary>
        public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = Mathf.Clamp(index, 0, names.Length - 1); }
        public static void IncreaseLevel() { SetQualityLevel(level + 1); }
        public static void DecreaseLevel() { SetQualityLevel(level - 1); }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class HideInInspector : Attribute { }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
        public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
    }

    public static class Random
    {
        /// <summary>
        /// The generator is seeded with a fixed value, so each run gives the same sequence, unlike
        /// Unity's, which is seeded differently at each start.
        /// </summary>
        internal static System.Random generator = new System.Random(0);
        /// <summary>
        /// The max is never returned here, while Unity's float Range can return it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
        /// <summary>The max is excluded.</summary>
        public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    /// <summary>Kept as its Euler angles, which eulerAngles gives back.</summary>
    public struct Quaternion
    {
        /// <summary>
        /// The angles are given back as passed, not wrapped into 0 to 360 as in Unity, so
        /// Euler(-90, 0, 0) keeps -90 rather than 270.
        /// </summary>
        Vector3 angles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { angles = new Vector3(x, y, z) }; }
        public Vector3 eulerAngles { get { return angles; } }
    }
}
