// Stands in for the Unity engine: only what the scripts call, and PlayerLoop to run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped in this stub, unlike Unity, which keeps them in min and max.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -1 * b;

        public static Vector3 operator *(float d, Vector3 a) => new Vector3(d * a.x, d * a.y, d * a.z);

        public static Vector3 operator *(Vector3 a, float d) => d * a;

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + t * (b - a);

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        internal Vector3 forward;

        public static Quaternion LookRotation(Vector3 forward) =>
            new Quaternion { forward = forward * (1 / Vector3.Distance(forward, default)) };
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;

        public static float Tan(float f) => MathF.Tan(f);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class Object
    {
        public static implicit operator bool(Object o) => o != null;

        // Messages are called by name, private or not.
        internal static void Call(object target, string methodName) => target.GetType()
            .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(target, null);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();

        public GameObject() => AddComponent<Transform>();

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Only Awake is called here; Unity also calls OnEnable, and Start before the first
            // Update.
            Call(component, "Awake");
            return component;
        }

        public void SendMessage(string methodName) => components.ForEach(c => Call(c, methodName));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.LookRotation(new Vector3(0, 0, 1));

        public Vector3 forward => rotation.forward;

        public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position);
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Any yielded value resumes the routine on the next frame in this stub, unlike Unity,
        /// which honours WaitForSeconds.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                PlayerLoop.waiting.Add(routine);
            }
        }
    }

    public class Camera : Component
    {
        /// <summary>
        /// This is a plain field here, unlike Unity's read-only property that finds the camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main;
    }

    public static class PlayerLoop
    {
        internal static readonly List<IEnumerator> waiting = new();

        // One frame: every Update, then the waiting coroutines, then every LateUpdate.
        public static void Run(float deltaTime, params GameObject[] scene)
        {
            Time.deltaTime = deltaTime;
            var components = scene.SelectMany(o => o.components).ToList();
            components.ForEach(c => Object.Call(c, "Update"));
            // A copy, as a routine's last step may start another.
            foreach (var routine in waiting.ToList())
            {
                if (!routine.MoveNext())
                {
                    waiting.Remove(routine);
                }
            }
            components.ForEach(c => Object.Call(c, "LateUpdate"));
        }
    }
}
