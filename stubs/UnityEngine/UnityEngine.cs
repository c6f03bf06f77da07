// A plain stand-in for the Unity engine, not Unity: only the members that the skin shop, its example and its tests call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)//as in Unity, an object that wakes calls OnEnable on its scripts
        {
            bool waking = value && !activeSelf;
            activeSelf = value;
            if (!waking) return;
            foreach (var behaviour in components.OfType<MonoBehaviour>())
            {
                behaviour.GetType().GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
            }
        }
        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, adding a script to an active object runs neither Awake nor OnEnable
            // here.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Animator : Component
    {
        public string played;//the state that Play last played
        public void Play(string stateName, int layer, float normalizedTime) => played = stateName;
    }

    public static class PlayerPrefs//the engine's saved values, kept in memory while the program runs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void Save() { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
    public class Image : Component { }
    public class Button : Component { }
}
