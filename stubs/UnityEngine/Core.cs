// A stand-in for the Unity engine: vectors, rotations, time, input, logging, quitting and attributes.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : new Vector3();

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        /// <summary>Moves from a toward b by the fraction t, clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    /// <summary>Holds Euler angles; the scripts only turn about the vertical axis.</summary>
    public struct Quaternion
    {
        Vector3 euler;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };
        public Vector3 eulerAngles => new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));
        static float Wrap(float angle) => (angle % 360 + 360) % 360;

        /// <summary>Rotates a direction by the yaw.</summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float yaw = q.euler.y * MathF.PI / 180, cos = MathF.Cos(yaw), sin = MathF.Sin(yaw);
            // Only the yaw turns the vector in this stub, unlike Unity, whose quaternion also
            // applies pitch and roll.
            return new Vector3(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
        }
    }

    public struct Color
    {
        /// <summary>
        /// Yellow here is the all-zero colour, unlike Unity, whose Color.yellow is an opaque
        /// yellow.
        /// </summary>
        public static Color yellow => new Color();
    }

    public static class Mathf
    {
        public static float Log10(float f) => MathF.Log10(f);
        public static float Max(float a, float b) => MathF.Max(a, b);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        /// <summary>The fixed frame step; it survives a scene load, as timeScale does.</summary>
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        /// <summary>
        /// deltaTime is the fixed step times timeScale in this stub, unlike Unity, where it is the
        /// measured time of the last frame.
        /// </summary>
        public static float deltaTime => fixedDeltaTime * timeScale;
    }

    public enum KeyCode { None, W, A, S, D, E, P, Q, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        /// <summary>Sets the keys held in the frame about to run.</summary>
        public static void Hold(IEnumerable<KeyCode> keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));

        public static float GetAxisRaw(string axis) => axis == "Horizontal"
            ? Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow)
            : Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);

        static float Axis(KeyCode key, KeyCode arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        /// <summary>False once Quit is called; the host's loop then ends.</summary>
        public static bool isPlaying = true;
        public static void Quit() => isPlaying = false;
    }

    public class SerializeField : Attribute { }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
