// A stand-in for the Unity engine, not the engine itself: the frame loop, scene loading, time,
// quitting and the log. Engine is the host's side: it names the scenes and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly HashSet<Object> destroyed = new HashSet<Object>();
        internal static string activeScene, pendingScene;

        // What each scene name builds, as the host says.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void Start(string firstScene)
        {
            Time.timeScale = 1f;
            Application.isPlaying = true;
            pendingScene = null;
            Build(firstScene);
        }

        // Starts what has not started, updates what has, removes what Destroy marked, then loads
        // the scene that was asked for.
        public static void Frame()
        {
            foreach (Component component in components.ToList())
            {
                if (!component.started && component.gameObject.activeSelf)
                {
                    component.started = true;
                    Call(component, "Start");
                }
            }
            foreach (Component component in components.ToList())
            {
                if (component.started && component.gameObject.activeSelf)
                {
                    Call(component, "Update");
                }
            }
            foreach (Object target in destroyed)
            {
                if (target is GameObject gameObject)
                {
                    objects.Remove(gameObject);
                    components.RemoveAll(c => c.gameObject == gameObject);
                }
                else if (target is Component component)
                {
                    component.gameObject.components.Remove(component);
                    components.Remove(component);
                }
            }
            destroyed.Clear();
            Input.Clear();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Build(scene);
            }
        }

        static void Build(string scene)
        {
            objects.Clear();
            components.Clear();
            destroyed.Clear();
            activeScene = scene;
            Scenes[scene]();
        }

        // An exception from a script is written out and the frame goes on.
        static void Call(Component component, string method)
        {
            MethodInfo info = component.GetType().GetMethod(method,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; } = true;

        public static void Quit()
        {
            isPlaying = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}
