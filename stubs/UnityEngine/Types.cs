// Stand-in for the Unity engine (not Unity's code): the value types the game's scripts use, with
// Unity's rules where the game rests on them (exact Equals, MoveTowards, clamped Lerp).
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        // Returns the target itself once it is within reach.
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 vers = target - current;
            float carre = vers.x * vers.x + vers.y * vers.y + vers.z * vers.z;
            if (carre == 0f || (maxDistanceDelta >= 0f && carre <= maxDistanceDelta * maxDistanceDelta))
                return target;
            float distance = (float)Math.Sqrt(carre);
            return new Vector3(current.x + vers.x / distance * maxDistanceDelta,
                               current.y + vers.y / distance * maxDistanceDelta,
                               current.z + vers.z / distance * maxDistanceDelta);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override bool Equals(object other)
        {
            return other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
        }

        public override int GetHashCode() { return HashCode.Combine(x, y, z); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    /// <summary>Rotation is kept, not applied (no renderer, positions ignore it).</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; set; }

        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum KeyCode { A, E, R, S, T, Y, Z }
}
