// Stand-in for Unity's vectors, colours and maths.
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

        public static Vector2 zero
        {
            get { return new Vector2(0f, 0f); }
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right { get { return new Vector3(1f, 0f); } }
        public static Vector3 left { get { return new Vector3(-1f, 0f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f); } }
        public static Vector3 down { get { return new Vector3(0f, -1f); } }

        public float this[int i]
        {
            // Any index but 0 or 1 reads and writes z here, while Unity throws for an index
            // outside 0 to 2.
            get { return i == 0 ? x : i == 1 ? y : z; }
            set
            {
                if (i == 0) x = value; else if (i == 1) y = value; else z = value;
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return a + -b;
        }

        public static Vector3 operator -(Vector3 a)
        {
            return -1f * a;
        }

        public static Vector3 operator *(float d, Vector3 a)
        {
            return new Vector3(d * a.x, d * a.y, d * a.z);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// This Quaternion has no components, so identity carries no rotation data, unlike Unity's
        /// (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct LayerMask
    {
        private int mask;

        public static implicit operator int(LayerMask m)
        {
            return m.mask;
        }

        public static implicit operator LayerMask(int mask)
        {
            return new LayerMask { mask = mask };
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }
    }
}
