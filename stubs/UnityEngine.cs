// Stand-in for the Unity engine: only the members that the mod, the example and the tests call.
using System;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
        public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
        public static float Dot(Vector3 a, Vector3 b) => N.Vector3.Dot(a, b);
        public static Vector3 Cross(Vector3 a, Vector3 b) => N.Vector3.Cross(a, b);
        public static Vector3 ProjectOnPlane(Vector3 v, Vector3 n) => v - n * (Dot(v, n) / Dot(n, n));
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => N.Vector3.Lerp(a, b, Mathf.Clamp(t, 0, 1));

        // Degrees from 0 to 180, and 0 when either vector is zero.
        public static float Angle(Vector3 a, Vector3 b)
        {
            float d = MathF.Sqrt(Dot(a, a) * Dot(b, b));
            return d < 1e-15f ? 0 : MathF.Acos(Mathf.Clamp(Dot(a, b) / d, -1, 1)) * 180 / MathF.PI;
        }

        /// <summary>
        /// Uses the float's own default text, so whole values print without decimals and the tests
        /// can match "(45, 0, 0)"; Unity's Vector3.ToString prints a fixed number of decimals.
        /// </summary>
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        const float Deg2Rad = MathF.PI / 180;
        N.Quaternion q;

        // Applied z first, then x, then y, as the engine does.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad) };

        public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);

        public static float Angle(Quaternion a, Quaternion b) =>
            MathF.Acos(Mathf.Clamp(MathF.Abs(N.Quaternion.Dot(a.q, b.q)), 0, 1)) * 2 / Deg2Rad;
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
        public static float InverseLerp(float a, float b, float value) => a != b ? Clamp((value - a) / (b - a), 0, 1) : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class HideInInspectorAttribute : Attribute
    {
    }

    // Has no parent, so its position is its local position.
    public class Transform
    {
        /// <summary>
        /// Plain fields, so an angle such as -30 reads back as set, where Unity's localEulerAngles
        /// would give it back between 0 and 360.
        /// </summary>
        public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);

        public Vector3 position { get => localPosition; set => localPosition = value; }

        public Vector3 forward => Turn(new Vector3(0, 0, 1));
        public Vector3 right => Turn(new Vector3(1, 0, 0));
        public Vector3 up => Turn(new Vector3(0, 1, 0));

        Vector3 Turn(Vector3 v) => Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z) * v;
    }

    public class MonoBehaviour
    {
        public Transform transform;
    }

    public class GameObject
    {
        public Transform transform = new Transform();

        // Makes the component on this object and sends it Awake, as the engine does.
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { transform = transform };
            // Finds only a non-public Awake declared on T itself; Unity also calls a public Awake.
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }
}
