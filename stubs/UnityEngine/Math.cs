// Stand-in for the Unity engine's Vector3, Quaternion, Space and Random. No engine runs on these
// machines (see README.md).
namespace UnityEngine
{
    /// <summary>
    /// Vector and quaternion arithmetic for the stub transforms. Euler turns about z, then x, then
    /// y, and eulerAngles reads each angle back in 0 to 360, as the engine does. Cross is internal
    /// here, whereas the engine's Vector3.Cross is public.
    /// </summary>
    public enum Space { World, Self }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * System.Math.Clamp(t, 0f, 1f);
        }

        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>As the engine does: turns about z first, then x, then y, in degrees.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return Turn(new Vector3(0, 1, 0), y) * Turn(new Vector3(1, 0, 0), x) * Turn(new Vector3(0, 0, 1), z);
        }

        static Quaternion Turn(Vector3 axis, float degrees)
        {
            double half = degrees * System.Math.PI / 360;
            Vector3 v = axis * (float)System.Math.Sin(half);
            return new Quaternion(v.x, v.y, v.z, (float)System.Math.Cos(half));
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        /// <summary>Each angle from 0 up to 360, read back in Euler's order.</summary>
        public Vector3 eulerAngles => new Vector3(
            Degrees(System.Math.Asin(System.Math.Clamp(2.0 * (w * x - y * z), -1, 1))),
            Degrees(System.Math.Atan2(2.0 * (w * y + x * z), 1 - 2.0 * (x * x + y * y))),
            Degrees(System.Math.Atan2(2.0 * (w * z + x * y), 1 - 2.0 * (x * x + z * z))));

        static float Degrees(double radians)
        {
            float degrees = (float)(radians * 180 / System.Math.PI);
            degrees = degrees < 0 ? degrees + 360 : degrees;
            return degrees >= 360 ? 0 : degrees;
        }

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
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>The int form never returns max.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }
}
