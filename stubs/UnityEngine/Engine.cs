// Stand-in for the Unity engine, which these machines lack: only what the game's scripts use.
// Attributes, events, the log, PlayerPrefs in memory and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type requiredComponent;

        public RequireComponent(Type requiredComponent) { this.requiredComponent = requiredComponent; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine(exception.GetType().Name + ": " + exception.Message); }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static bool HasKey(string key) { return strings.ContainsKey(key); }
        public static string GetString(string key) { return strings.TryGetValue(key, out string value) ? value : ""; }
        public static void SetString(string key, string value) { strings[key] = value; }
        public static void DeleteKey(string key) { strings.Remove(key); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes in the build: the start program registers a builder for each by name.
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static bool loading;

        // Destroys every object and builds the named scene again; its objects wake once all are made.
        public static void LoadScene(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action build))
            {
                Debug.LogError("Scene '" + sceneName + "' is not in the build");
                return;
            }
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null).ToArray())
                Object.Destroy(g);
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null).ToArray())
                g.Enable();
        }
    }
}
