// Stand-in for the Unity engine's value types and maths (the engine is not rebuilt): only the
// members that the game, iTween's replacement and the example call.
using System;

namespace UnityEngine
{
    public enum Space { World, Self }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        /// <summary>
        /// A stored field here; Unity computes it from the rotation.
        /// </summary>
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {width}, {height})");
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180f / MathF.PI;
        public static float Abs(float f) => Math.Abs(f);
        public static float Round(float f) => MathF.Round(f);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Sqrt(float f) => MathF.Sqrt(f);
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);

        // Moves angle a toward b the short way round, by the fraction t.
        public static float LerpAngle(float a, float b, float t)
        {
            // At a difference of exactly 180, d is -180 (a=0, b=180 gives 720%360-180), so it
            // turns the negative way; Unity's LerpAngle keeps +180.
            var d = ((b - a) % 360 + 540) % 360 - 180;
            return a + d * Math.Clamp(t, 0, 1);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
