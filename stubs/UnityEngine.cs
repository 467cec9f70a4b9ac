// A plain stand-in for the Unity engine, not Unity itself: only the members that the Pong scripts and Program.cs call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0f);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    }

    public struct Bounds
    {
        public Vector3 max;
    }

    public class GameObject
    {
        public string name;
        public Transform transform;
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new() { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Here the delay is rounded to the nearest frame, so the call can run up to half a frame
        /// early; Unity never runs it before the time has passed.
        /// </summary>
        public void Invoke(string method, float time) => Engine.invokes.Add((Engine.frame + (int)Math.Round(time / Time.deltaTime), this, method));
    }

    // Orthographic, of Unity's default size 5, in a 16:9 view.
    public class Camera : Component
    {
        public static Camera main;
        public float nearClipPlane = 0.3f;

        public Camera() => main = this;
        public Vector3 ViewportToWorldPoint(Vector3 v) => transform.position + new Vector3((v.x * 2f - 1f) * 5f * 16f / 9f, (v.y * 2f - 1f) * 5f, v.z);
    }

    public class Renderer : Component
    {
        public Vector3 size;
        public Bounds bounds => new() { max = transform.position + size * 0.5f };
    }

    public class Collider2D : Component
    {
        public bool IsTouching(Collider2D other)
        {
            // Contact here is an overlap of boxes sized by each object's Renderer, not of the
            // collider's own shape as in Unity.
            Vector3 d = transform.position - other.transform.position, s = (GetComponent<Renderer>().size + other.GetComponent<Renderer>().size) * 0.5f;
            return Math.Abs(d.x) <= s.x && Math.Abs(d.y) <= s.y;
        }
    }

    // No sound or picture here: each prints what played.
    public class AudioSource : Component
    {
        public string clip;
        public void Play() => Console.WriteLine(name + " plays " + clip);
    }

    public class Animation : Component
    {
        public void Play() => Console.WriteLine(name + " animation plays");
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here; in Unity deltaTime is the measured frame time, and 0.02 is only the default
        /// fixed step.
        /// </summary>
        public const float deltaTime = 0.02f;
    }

    public static class Input
    {
        public static HashSet<string> held = new();
        public static bool GetKey(string key) => held.Contains(key);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    // The player loop: each frame FixedUpdate, trigger contacts, Update, then due Invoke'd methods.
    public static class Engine
    {
        internal static List<GameObject> objects = new();
        internal static List<(int frame, MonoBehaviour target, string method)> invokes = new();
        internal static int frame;
        static HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Start() => Send(Behaviours(), "Start");

        public static void Step()
        {
            Send(Behaviours(), "FixedUpdate");
            Collider2D[] colliders = objects.SelectMany(o => o.GetComponents<Collider2D>()).ToArray();
            foreach (Collider2D a in colliders)
            {
                foreach (Collider2D b in colliders)
                {
                    if (a == b || !a.IsTouching(b))
                    {
                        touching.Remove((a, b));
                    }
                    else if (touching.Add((a, b)))
                    {
                        Send(a.GetComponents<MonoBehaviour>(), "OnTriggerEnter2D", b);
                    }
                }
            }
            Send(Behaviours(), "Update");
            frame++;
            foreach (var due in invokes.Where(i => i.frame <= frame).ToList())
            {
                invokes.Remove(due);
                Send(new[] { due.target }, due.method);
            }
        }

        static MonoBehaviour[] Behaviours() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();

        static void Send(MonoBehaviour[] targets, string method, params object[] args)
        {
            foreach (MonoBehaviour target in targets)
            {
                // Only non-public methods are found here, so a public Start or Update is never
                // called, though Unity calls them whatever their access.
                target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(target, args);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
