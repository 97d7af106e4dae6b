// Stand-in for the Unity engine: only what the mod uses.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        protected static List<Component> live = new(), doomed = new();

        public static void Destroy(Object obj)
        {
            // Passing a GameObject throws here on the cast, whereas Unity's Destroy accepts
            // GameObjects.
            doomed.Add((Component)obj);
        }

        // One frame: Update on every component, then the frame's Destroy calls
        public static void Frame()
        {
            foreach (Component c in live.ToArray())
                c.Call("Update");
            foreach (Component c in doomed)
                if (live.Remove(c) && c.gameObject.components.Remove(c))
                    c.Call("OnDestroy");
            doomed.Clear();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal void Call(string name)
        {
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        public List<Component> components = new();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            live.Add(c);
            c.Call("Awake");
            // Start runs inside AddComponent here, whereas Unity defers it until just before the
            // first Update.
            c.Call("Start");
            return c;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> saved = new();

        public static int GetInt(string key) => saved.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => saved[key] = value;
    }
}
