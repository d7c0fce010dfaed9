// Stand-in for Unity, which can't be had here: only the members that the game's scripts and the example call,
// and the little engine work that runs them (objects, components, frames, coroutines, level loading).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // Not Unity's own: the player loop that the Unity player runs, driven by the example.
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();
        public static Action<int> BuildLevel;
        public static int Level;
        public static bool HasQuit;
        internal static int? pending;
        internal static float time;

        public static void Load(int level)
        {
            pending = null;
            Objects.RemoveAll(gameObject => !gameObject.keep);
            Level = level;
            BuildLevel(level);
        }

        public static void Frame(float deltaTime, KeyCode down, KeyCode up)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            Input.down = down;
            Input.up = up;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Tick();
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Resume();
            }
            if (pending != null)
            {
                Load(pending.Value);
            }
        }

        static List<MonoBehaviour> Behaviours() => Objects.Where(gameObject => gameObject.activeSelf).SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToList();
    }

    public class GameObject
    {
        public string name;
        public string tag;
        public bool activeSelf = true;
        public Transform transform;
        internal bool keep;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.Find(gameObject => gameObject.tag == tag);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public record struct Vector3(float x, float y, float z);

    public struct Color { }

    public class Sprite
    {
        public string name;
    }

    public record WaitForSeconds(float seconds);

    public class MonoBehaviour : Component
    {
        bool started;
        List<(IEnumerator routine, float until)> routines = new List<(IEnumerator routine, float until)>();

        public static void print(object message) => Console.WriteLine(message);

        public static T FindObjectOfType<T>() where T : Component => Engine.Objects.SelectMany(gameObject => gameObject.components).OfType<T>().FirstOrDefault();

        public static void DontDestroyOnLoad(GameObject target) => target.keep = true;

        public static void Destroy(GameObject target) => Engine.Objects.Remove(target);

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((routine, Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        internal void Tick()
        {
            if (!started)
            {
                started = true;
                Call("Start");
            }
            Call("Update");
        }

        internal void Resume()
        {
            foreach ((IEnumerator routine, float until) in routines.ToList())
            {
                if (until <= Engine.time)
                {
                    routines.Remove((routine, until));
                    StartCoroutine(routine);
                }
            }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => values[key] = value;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode down, up;

        public static bool GetKeyDown(KeyCode key) => key == down;

        public static bool GetKeyUp(KeyCode key) => key == up;
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        // This is an Android build.
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static void LoadLevel(int level) => Engine.pending = level;

        public static void Quit() => Engine.HasQuit = true;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        // The top is excluded, as Unity's int Range excludes it.
        public static int Range(int min, int max) => random.Next(min, max);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite overrideSprite;
    }

    public class Text : Component
    {
        public string text;
    }
}
