// Stands in for the Unity engine: the objects of the scene, live until destroyed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // A new object at the position, with its own copies of the original's components
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unity also takes a component as the original and applies the rotation. This stub
            // throws InvalidCastException for anything but a GameObject and ignores the rotation
            // argument.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                    component.CopyTo(copy);
            }
            ((Transform)copy.GetComponent(typeof(Transform))).position = position;
            Console.WriteLine("Instantiate " + copy.name + " at " + position);
            return copy;
        }

        // The object is removed t seconds of game time later
        public static void Destroy(Object obj, float t)
        {
            // Unity's Destroy also takes a component and removes just that component; here
            // anything but a GameObject throws InvalidCastException.
            PlayerLoop.destroyTimes[(GameObject)obj] = Time.time + t;
            Console.WriteLine("Destroy " + obj.name + " in " + t + " s");
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.liveObjects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return PlayerLoop.liveObjects.Find(gameObject => gameObject.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(string type)
        {
            return components.Find(component => component.GetType().Name == type);
        }

        public Component GetComponent(Type type)
        {
            return components.Find(component => type.IsInstanceOfType(component));
        }
    }
}
