// Stand-in for the Unity engine (UnityEngine): its value types, time, random numbers, PlayerPrefs,
// the Animator and the inspector attributes, as far as the game's scripts use them. Not the real engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => MathF.Sqrt(sqrMagnitude);
        public Vector3 normalized => this * (1f / magnitude);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    /// <summary>Holds a rotation as its euler angles.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public enum Space { World, Self }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        /// <summary>max excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        /// <summary>max included.</summary>
        public static float Range(float min, float max) => min + (max - min) * rng.Next(0, (1 << 24) + 1) / (1 << 24);
    }

    /// <summary>One frame is one FixedUpdate pass and one Update pass.</summary>
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale => 1f;
    }

    /// <summary>Kept as key=value lines in a plain text file in the working directory.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, int> Load() => !File.Exists(FileName) ? new Dictionary<string, int>() :
            File.ReadAllLines(FileName).ToDictionary(l => l.Substring(0, l.LastIndexOf('=')), l => int.Parse(l.Substring(l.LastIndexOf('=') + 1)));

        public static bool HasKey(string key) => Load().ContainsKey(key);
        public static int GetInt(string key) => Load().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            var all = Load();
            all[key] = value;
            File.WriteAllLines(FileName, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>Plays no animation: it keeps the last trigger set.</summary>
    public class Animator : Component
    {
        public string lastTrigger { get; private set; }
        public void SetTrigger(string name) => lastTrigger = name;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
