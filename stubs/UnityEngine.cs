// Stands in for the Unity engine, which these machines lack: a scene of objects, frames, input and
// coroutines, with only the members the game's scripts and the example call. No physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp(t, 0, 1); return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }
    }

    public struct Quaternion { public static Quaternion identity; }
    public struct Color { public float r, g, b, a; public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a); }
    public struct Material { public Color color; }
    public static class Mathf { public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max); }
    public static class Random { static readonly System.Random random = new(); public static float value => (float)random.NextDouble(); }
    public static class Time { public static float deltaTime, time; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
    /// <summary>
    /// This only raises quitting and the process keeps running, unlike a Unity player, which
    /// closes.
    /// </summary>
    public static class Application { public static event Action quitting; public static void Quit() => quitting?.Invoke(); }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch { public TouchPhase phase; public Vector2 position; }

    public static class Input
    {
        public static Touch[] touches = { };
        public static float horizontal;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// The stub returns the set value at once, without the smoothing Unity applies to keyboard
        /// axes.
        /// </summary>
        public static float GetAxis(string axis) => axis == "Horizontal" ? horizontal : 0;
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Unlike Unity, the copy keeps the original's name with no "(Clone)" added. It is active
        /// even when the original is inactive, and its components get no Awake call.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.components.AddRange(original.components.Select(c => c.CopyTo(copy)));
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// The object is removed at once, where Unity waits until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => GameObject.scene.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new();
        internal readonly List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform = new();

        public GameObject(string name) { this.name = name; scene.Add(this); }
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeSelf && g.tag == tag).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.Call("Awake");
            return component;
        }

        /// <summary>
        /// A method that no component defines is skipped silently here, while Unity's default logs
        /// an error for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null) => components.ToList().ForEach(c => c.Call(methodName, value));
    }

    public class Transform { public Vector3 position; public Transform parent; }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner) { var copy = (Component)MemberwiseClone(); copy.gameObject = owner; return copy; }

        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(IEnumerator routine) => Host.Resume(routine);
    }

    public class WaitForSeconds { public readonly float seconds; public WaitForSeconds(float seconds) => this.seconds = seconds; }
    public class Rigidbody2D : Component { public bool isKinematic; public Vector2 velocity; }
    public class Collider2D : Behaviour { }
    public class Collision2D { public Collider2D collider; }
    public class Renderer : Component { public Material material; }
    public class AudioClip : Object { }
    public class AudioSource : Behaviour { public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot " + clip?.name); }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
        // Orthographic, size 5, at the origin, over a 1080 by 1920 screen: 192 pixels a unit.
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 540) / 192, (p.y - 960) / 192, p.z);
    }

    public static class Resources
    {
        public static T Load<T>(string name) where T : Object, new() =>
            Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), name + ".*").Length > 0 ? new T { name = name } : null;
    }

    // Not Unity's: the host's side of the stand-in, which runs frames and rebuilds scenes.
    public static class Host
    {
        public static Action<int> BuildScene;
        static readonly List<(IEnumerator routine, float at)> waiting = new();

        internal static void Resume(IEnumerator routine) { if (routine.MoveNext()) waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0))); }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            // Start runs here even for disabled behaviours, which Unity skips until they are
            // enabled.
            foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; b.Call("Start"); }
            foreach (var b in behaviours.Where(b => b.enabled)) b.Call("Update");
            var due = waiting.Where(w => w.at <= Time.time).ToList();
            waiting.RemoveAll(due.Contains);
            foreach (var w in due) Resume(w.routine);
            if (SceneManagement.SceneManager.pending is int scene)
            {
                SceneManagement.SceneManager.pending = null;
                GameObject.scene.Clear();
                waiting.Clear();
                BuildScene(scene);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { internal static int? pending; public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex; }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { }
    public class Button : Behaviour { }
}
