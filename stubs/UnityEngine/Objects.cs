// A stand-in for the Unity engine, not the engine itself: the objects and components that the
// scripts in src/ use, with the few members a host needs to build a scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // The copy is in the scene at once, so a physics query later in the same frame finds it;
        // its components keep their fields and start on the next frame.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in source.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.started = false;
                copy.Add(clone);
            }
            return copy;
        }

        // Takes effect at the end of the frame: until then the object is still there to be read.
        public static void Destroy(Object target)
        {
            Engine.destroyed.Add(target);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.components.OfType<T>().Where(c => c.gameObject.activeSelf).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly bool inScene;

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        // A prefab (inScene false) is never updated and never found by physics.
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform { gameObject = this };
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T { gameObject = this });
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal Component Add(Component component)
        {
            components.Add(component);
            if (inScene)
            {
                Engine.components.Add(component);
            }
            return component;
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    // The engine calls a script's own private Start() once and Update() every frame, found by name.
    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
    }
}
