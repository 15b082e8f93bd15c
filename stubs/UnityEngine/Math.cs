// Stand-in for the Unity engine: the values and math that the scripts call. The quaternion math
// is handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public float magnitude => MathF.Sqrt(x * x + y * y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static Vector3 operator -(Vector3 v) => v * -1;
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

        internal static Quaternion Euler(Vector3 e) => new Quaternion
        {
            q = N.Quaternion.CreateFromYawPitchRoll(e.y * MathF.PI / 180, e.x * MathF.PI / 180, e.z * MathF.PI / 180)
        };

        /// <summary>Degrees in 0..360, turned z first, then x, then y.</summary>
        public Vector3 eulerAngles
        {
            get => new Vector3(
                Degrees(Math.Asin(Math.Clamp(2.0 * (q.W * q.X - q.Y * q.Z), -1, 1))),
                Degrees(Math.Atan2(2.0 * (q.X * q.Z + q.W * q.Y), 1 - 2.0 * (q.X * q.X + q.Y * q.Y))),
                Degrees(Math.Atan2(2.0 * (q.X * q.Y + q.W * q.Z), 1 - 2.0 * (q.X * q.X + q.Z * q.Z))));
            set => q = Euler(value).q;
        }

        static float Degrees(double radians) => ((float)(radians * 180 / Math.PI) + 360) % 360;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color black => new Color(0, 0, 0, 1);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// A seed here restarts System.Random, so a given seed yields a different sequence from the
        /// one Unity's own generator gives.
        /// </summary>
        public static int seed { set => generator = new System.Random(value); }

        /// <summary>An int from min up to max, max left out.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }
}
