// A plain stand-in for the Unity engine: vectors, rotations, colours and Mathf.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        /// <summary>
        /// Internal here; Unity's magnitude is public.
        /// </summary>
        internal float magnitude => Mathf.Sqrt(Dot(this, this));
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;

        internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        /// <summary>Degrees, 0 to 180; 0 when either vector is zero.</summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            float lengths = from.magnitude * to.magnitude;
            if (lengths < 1e-15f)
            {
                return 0;
            }
            return (float)(Math.Acos(Math.Clamp(Dot(from, to) / lengths, -1f, 1f)) * 180 / Math.PI);
        }

        /// <summary>Turns the direction by the angle between and blends the length; t is clamped.</summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float angle = Angle(a, b) * (float)Math.PI / 180;
            float sin = (float)Math.Sin(angle);
            if (sin < 1e-5f)
            {
                return a + (b - a) * t;
            }
            Vector3 direction = a.normalized * ((float)Math.Sin((1 - t) * angle) / sin) + b.normalized * ((float)Math.Sin(t * angle) / sin);
            return direction * Mathf.Lerp(a.magnitude, b.magnitude, t);
        }

        /// <summary>A critically damped spring over Time.deltaTime that does not overshoot.</summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float omega = 2 / Math.Max(0.0001f, smoothTime);
            float x = omega * Time.deltaTime;
            float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
            Vector3 change = current - target;
            Vector3 temp = (currentVelocity + change * omega) * Time.deltaTime;
            currentVelocity = (currentVelocity - temp * omega) * decay;
            Vector3 output = target + (change + temp) * decay;
            if (Dot(target - current, output - target) > 0)
            {
                currentVelocity = zero;
                return target;
            }
            return output;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 gap = target - current;
            float distance = gap.magnitude;
            return distance <= maxDistanceDelta || distance == 0 ? target : current + gap * (maxDistanceDelta / distance);
        }
    }

    /// <summary>A unit quaternion; identity is (0, 0, 0, 1).</summary>
    public struct Quaternion
    {
        public float z;
        /// <summary>
        /// x, y and w are internal here, unlike Unity, where all four components are public.
        /// </summary>
        internal float x;
        internal float y;
        internal float w;

        internal Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        internal static Quaternion identity => new Quaternion(0, 0, 0, 1);

        internal static Quaternion Multiply(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        /// <summary>Euler degrees applied z first, then x, then y.</summary>
        internal static Quaternion Euler(float xAngle, float yAngle, float zAngle) =>
            Multiply(Multiply(Axis(new Vector3(0, 1, 0), yAngle), Axis(Vector3.right, xAngle)), Axis(Vector3.forward, zAngle));

        private static Quaternion Axis(Vector3 axis, float degrees)
        {
            double half = degrees * Math.PI / 360;
            Vector3 v = axis * (float)Math.Sin(half);
            return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
        }

        internal Vector3 Rotate(Vector3 v)
        {
            Vector3 u = new Vector3(x, y, z);
            Vector3 t = Vector3.Cross(u, v) * 2;
            return v + t * w + Vector3.Cross(u, t);
        }
    }

    public struct Color
    {
        /// <summary>
        /// These fields are private and there is no alpha. Unity's Color has public r, g, b and a,
        /// and cyan there has alpha 1.
        /// </summary>
        private readonly float r;
        private readonly float g;
        private readonly float b;

        private Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public static Color cyan => new Color(0, 1, 1);
        public static Color white => new Color(1, 1, 1);
    }

    public static class Mathf
    {
        /// <summary>t is clamped to 0..1.</summary>
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Abs(float f) => Math.Abs(f);
        /// <summary>1 for zero or more, else -1.</summary>
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }
}
