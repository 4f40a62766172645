// Stand-in for the Unity engine: objects, components and behaviours.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject, its components and their field values, into the scene.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.components = source.components.Select(component => component.CopyTo(clone)).ToList();
            clone.transform = clone.GetComponent<Transform>();
            clone.transform.position = position;
            Engine.objects.Add(clone);
            return clone as T;
        }

        // Takes effect at the end of the frame; from now on the object gets no messages.
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static T[] FindObjectsOfType<T>()
        {
            return Engine.objects.Where(g => !g.destroyed).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed, kept;
        public Transform transform;

        // Made while a scene is built, it is in that scene; else it is a prefab template.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (Engine.building)
            {
                Engine.objects.Add(this);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => !g.destroyed && g.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    // No parenting, so localPosition is position.
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }
    }
}
