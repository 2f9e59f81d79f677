// Stands in for the Unity engine's core: not Unity, only what the game's scripts and the host example
// call. It keeps the live game objects and plays frames: Awake on load, Start once before the first
// Update, Update on active objects, InvokeRepeating, and scene loads at the end of a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool alive = true;

        public static implicit operator bool(Object o) => o != null && o.alive;

        /// <summary>
        /// Unity destroys at the end of the frame and removes a destroyed component from its
        /// object; this stub marks the object dead at once and drops only GameObjects from the live
        /// list.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.alive = false;
            Engine.objects.Remove(o as GameObject);
        }

        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal bool kept;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Unity calls a MonoBehaviour's Awake inside AddComponent; this stub calls Awake only
        /// during a scene load.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>()) behaviour.Call(methodName);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.activeSelf && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal readonly List<Repeat> repeats = new();

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            repeats.Add(new Repeat { method = methodName, due = Engine.clock + time, rate = repeatRate });

        internal void Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        internal class Repeat
        {
            public string method;
            public double due;
            public float rate;
        }
    }

    /// <summary>The stand-in's player loop, which the host drives one frame at a time.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        internal static double clock;

        public static void Frame()
        {
            clock += Time.deltaTime;
            Advertisement.Close();
            StartNew();
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
            }
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.gameObject.activeSelf && behaviour.gameObject.alive) behaviour.Call("Update");
            }
            foreach (var behaviour in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                foreach (var repeat in behaviour.repeats)
                {
                    for (; behaviour.gameObject.alive && repeat.due <= clock; repeat.due += repeat.rate) behaviour.Call(repeat.method);
                }
            }
            Input.down = false;
            SceneManager.LoadPending();
        }

        internal static void StartNew()
        {
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
        }

        /// <summary>A new launch of the player: no objects, no scene, no ad on screen.</summary>
        public static void Reset()
        {
            objects.Clear();
            clock = 0;
            Input.down = false;
            SceneManager.pending = null;
            Advertisement.ready = true;
            Advertisement.result = ShowResult.Finished;
            Advertisement.showing = null;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/60 s, where Unity's deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Input
    {
        internal static bool down;
        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        /// <summary>The host's touch: the next frame sees the button go down at that point.</summary>
        public static void Tap(Vector3 at)
        {
            mousePosition = at;
            down = true;
        }
    }

    /// <summary>
    /// Keeps values in memory for the process only, where Unity saves them between launches; a
    /// missing key gives 0 in both.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("[vibrate] the phone vibrates");
    }
}
