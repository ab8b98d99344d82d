// Stand-in for Unity: vectors, rotation and colour, written from the game's calls alone.
namespace UnityEngine
{
    /// <summary>
    /// Plain value types for positions, rotation and colour; SmoothDamp is the only member with
    /// logic.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        /// <summary>
        /// Moves current toward target as a critically damped spring that has come most of the
        /// way after smoothTime, and never overshoots from rest. velocity carries over frames.
        /// </summary>
        public static Vector2 SmoothDamp(Vector2 current, Vector2 target, ref Vector2 currentVelocity, float smoothTime)
        {
            // Unity's SmoothDamp uses 2/smoothTime, a polynomial in place of Exp, keeps smoothTime
            // above zero and clamps overshoot; this stub uses 4/smoothTime and exact Exp with no
            // clamps, so a smoothTime of 0 divides by zero.
            float omega = 4 / smoothTime;
            float decay = (float)System.Math.Exp(-omega * Time.deltaTime);
            Vector2 offset = current - target;
            Vector2 slope = currentVelocity + offset * omega;
            currentVelocity = (currentVelocity - slope * (omega * Time.deltaTime)) * decay;
            return target + (offset + slope * Time.deltaTime) * decay;
        }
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color blue => new Color(0, 0, 1, 1);
    }
}
