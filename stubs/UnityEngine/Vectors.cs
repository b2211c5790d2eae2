// Stand-in for the Unity engine (not Unity's code): Vector2, Vector3, Mathf and Random, with
// Unity's names and semantics.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;
        public static Vector2 zero { get { return new Vector2(0, 0); } }

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
        // Unity's Sign gives 1 for 0.
        public static float Sign(float f) { return f >= 0 ? 1 : -1; }
    }

    public static class Random
    {
        // A fixed seed at start, so the same typed keys replay the same fight.
        static System.Random random = new System.Random(0);

        public static void InitState(int seed) { random = new System.Random(seed); }
        // max is excluded.
        public static int Range(int min, int max) { return random.Next(min, max); }
        // max is included.
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }
}
