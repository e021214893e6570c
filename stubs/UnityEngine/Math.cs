// Stand-in for the Unity engine's value types (Vector3, Quaternion, Color, Rect, Mathf, Random,
// Screen, KeyCode): only the members the game calls, with the engine's numbers and axes.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;

        internal float magnitude => (float)Math.Sqrt(Dot(this, this));
        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        internal static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        internal Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this * (1 / m) : zero; } }

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

        /// <summary>Turns a toward b as directions from the origin, easing the length between them.</summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            float la = a.magnitude, lb = b.magnitude;
            if (la < 1e-6f || lb < 1e-6f) return Lerp(a, b, t);
            Vector3 na = a * (1 / la), nb = b * (1 / lb);
            double angle = Math.Acos(Math.Clamp(Dot(na, nb), -1f, 1f));
            if (angle < 1e-5) return Lerp(a, b, t);
            Vector3 dir = (na * (float)Math.Sin((1 - t) * angle) + nb * (float)Math.Sin(t * angle)) * (float)(1 / Math.Sin(angle));
            return dir * (la + (lb - la) * t);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        internal static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            double half = angle * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        /// <summary>Turns about z, then about x, then about y, as the engine does.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

        internal static Quaternion Euler(Vector3 v) => Euler(v.x, v.y, v.z);

        internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        /// <summary>The angles of Euler, each in 0..360.</summary>
        internal Vector3 eulerAngles
        {
            get
            {
                Vector3 r = this * Vector3.right, u = this * Vector3.up, f = this * Vector3.forward;
                // The columns of the rotation matrix are r, u and f; Euler gives Ry * Rx * Rz.
                float m12 = f.y, m02 = f.x, m22 = f.z, m10 = r.y, m11 = u.y;
                double ax = Math.Atan2(-m12, Math.Sqrt(m10 * m10 + m11 * m11)), ay, az;
                if (Math.Abs(m12) < 0.99999f)
                {
                    ay = Math.Atan2(m02, m22);
                    az = Math.Atan2(m10, m11);
                }
                else
                {
                    // Looking straight up or down, z and y turn about the same axis: z takes 0.
                    ay = Math.Atan2(-m12 * u.x, r.x);
                    az = 0;
                }
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
        }

        static float Degrees(double radians) => (float)((radians * 180 / Math.PI % 360 + 360) % 360);

        internal static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            Vector3 f = forward.normalized, r = Vector3.Cross(up, f).normalized, u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float s2 = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4, (r.y - u.x) / s2);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color blue => new Color(0, 0, 1, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color yellow => new Color(1, 1, 0, 1);

        /// <summary>
        /// Unity prints a colour as RGBA with three decimals for each channel; this stub prints up
        /// to two decimals in plain parentheses, and State shows this text.
        /// </summary>
        public override string ToString() => $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public static bool operator ==(Rect a, Rect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
        public static bool operator !=(Rect a, Rect b) => !(a == b);
        public override bool Equals(object o) => o is Rect r && r == this;
        public override int GetHashCode() => HashCode.Combine(x, y, width, height);
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Round(float f) => (float)Math.Round(f);
        public static float Ceil(float f) => (float)Math.Ceiling(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        internal static float Clamp01(float t) => t < 0 ? 0 : t > 1 ? 1 : t;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        /// <summary>Lerp along the shorter way round the circle.</summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            if (delta > 180) delta -= 360;
            return a + delta * Clamp01(t);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// Unity's float Range can return max itself; NextDouble stays below 1, so this stub never
        /// does.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600 in this stub, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Unity's KeyCode has many more members and numbers these differently (Space is 32 there);
        /// only the names match.
        /// </summary>
        Space, UpArrow, DownArrow, RightArrow, LeftArrow
    }
}
