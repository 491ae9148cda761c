// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Transform, MonoBehaviour):
// plain objects in one list, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            // Removes the object at once and destroys nothing else. Unity destroys it at the end
            // of the frame.
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
                GameObject.all.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public string tag { get; set; }

        public Transform transform { get { return GetComponent<Transform>(); } }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T)
                    return (T)component;
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds the component and calls its Awake, of any visibility, at once, as Unity does.</summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public static GameObject Find(string name)
        {
            return all.Find(o => o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag just gives an empty array here. Unity throws for a tag not defined
            // in its tag list.
            return all.FindAll(o => o.tag == tag).ToArray();
        }

        /// <summary>Calls the method, of any visibility, on each script of this object that has it; an exception is logged.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour)
                    Call(component, methodName);
        }

        private static void Call(Component component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            // A missing method is skipped silently. Unity's SendMessage by default logs an error
            // when no script has it.
            if (method == null)
                return;
            try
            {
                method.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException, component);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the coroutine to its end.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Runs the whole coroutine at once and ignores what it yields. Unity resumes it across
            // frames.
            while (routine.MoveNext()) { }
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; set; }

        public void Rotate(Vector3 axis, float angle)
        {
            Vector3 turn = eulerAngles;
            eulerAngles = new Vector3(turn.x + axis.x * angle, turn.y + axis.y * angle, turn.z + axis.z * angle);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
    }

    public static class Time
    {
        public static float deltaTime { get; set; }
    }
}
