// Stand-in for the Unity engine's value types and helpers (UnityEngine), which no registry serves:
// vectors, quaternions, rectangles, colours, Mathf and Random, with the members the game calls.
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

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }
    }

    /// <summary>
    /// Only subtraction is defined here; Unity's Vector3 also has addition, scaling, magnitude and
    /// more.
    /// </summary>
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

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Quaternion
    {
        float _x, _y, _z, _w;

        internal Quaternion(float x, float y, float z, float w)
        {
            _x = x;
            _y = y;
            _z = z;
            _w = w;
        }

        // The rotation that looks along forward, with the world's up kept up (no roll).
        public static Quaternion LookRotation(Vector3 forward)
        {
            double yaw = Math.Atan2(forward.x, forward.z) / 2;
            double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
            return new Quaternion((float)(Math.Sin(pitch) * Math.Cos(yaw)), (float)(Math.Cos(pitch) * Math.Sin(yaw)),
                (float)(-Math.Sin(pitch) * Math.Sin(yaw)), (float)(Math.Cos(pitch) * Math.Cos(yaw)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            double dot = a._x * b._x + a._y * b._y + a._z * b._z + a._w * b._w;
            float sign = dot < 0 ? -1f : 1f;
            dot = Math.Min(Math.Abs(dot), 1.0);
            double angle = Math.Acos(dot);
            double wa = 1 - t, wb = t;
            if (angle > 1e-4)
            {
                wa = Math.Sin((1 - t) * angle) / Math.Sin(angle);
                wb = Math.Sin(t * angle) / Math.Sin(angle);
            }
            wb *= sign;
            return new Quaternion((float)(wa * a._x + wb * b._x), (float)(wa * a._y + wb * b._y),
                (float)(wa * a._z + wb * b._z), (float)(wa * a._w + wb * b._w));
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(u x v) + 2u x (u x v), with u the vector part
            float cx = q._y * v.z - q._z * v.y, cy = q._z * v.x - q._x * v.z, cz = q._x * v.y - q._y * v.x;
            return new Vector3(v.x + 2 * (q._w * cx + q._y * cz - q._z * cy),
                v.y + 2 * (q._w * cy + q._z * cx - q._x * cz),
                v.z + 2 * (q._w * cz + q._x * cy - q._y * cx));
        }
    }

    /// <summary>
    /// Unity's Rect also exposes x, y, width and height; here there are only the min and max edges
    /// and position.
    /// </summary>
    public struct Rect
    {
        float _x, _y, _width, _height;

        public Rect(float x, float y, float width, float height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;
        }

        public float xMin { get { return _x; } }
        public float yMin { get { return _y; } }
        public float xMax { get { return _x + _width; } }
        public float yMax { get { return _y + _height; } }

        public Vector2 position
        {
            get { return new Vector2(_x, _y); }
            set { _x = value.x; _y = value.y; }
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

        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
    }

    /// <summary>
    /// Only the int overloads of Clamp and Abs; Unity's Mathf also has float ones.
    /// </summary>
    public static class Mathf
    {
        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static int Abs(int value)
        {
            return Math.Abs(value);
        }
    }

    public static class Random
    {
        static readonly System.Random _random = new System.Random();

        // An int from min up to max, max left out.
        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }
}
