// Stand-in for the Unity engine's objects: GameObject, Component, Behaviour, MonoBehaviour, Transform.
// Only the members that the game's scripts call, plus SendMessage for the host's button presses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the object (or the component's object), its children and its components' public fields.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, copies);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in copies.Values.OfType<Component>())
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (field.GetValue(component) is Object value && copies.TryGetValue(value, out Object mapped))
                        field.SetValue(component, mapped);
            copy.Wake();
            return (T)copies[original];
        }

        static GameObject Copy(GameObject source, GameObject parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            copy.transform.position = source.transform.position;
            copy.transform.SetParent(parent?.transform);
            copies[source] = copy;
            foreach (Component component in source.components)
            {
                Component made = component is Transform ? copy.transform : (Component)Activator.CreateInstance(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    field.SetValue(made, field.GetValue(component));
                made.gameObject = copy;
                if (made != copy.transform) copy.components.Add(made);
                copies[component] = made;
            }
            foreach (GameObject child in source.children.ToArray()) Copy(child, copy, copies);
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Host.doomed.Add(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal GameObject parent;
        internal List<GameObject> children = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool prefab, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value) { activeSelf = value; Wake(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return new T[0];
            return components.OfType<T>().Concat(children.SelectMany(c => c.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        /// <summary>Calls the method (public or not) on each enabled behaviour of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray())
                Host.Call(behaviour, methodName, value);
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>Awake for the behaviours of this object and its children once they are active in the scene.</summary>
        internal void Wake()
        {
            if (Host.loading || prefab || !activeInHierarchy) return;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) behaviour.Awake();
            foreach (GameObject child in children.ToArray()) child.Wake();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public new string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal void Awake()
        {
            if (awake) return;
            awake = true;
            Host.Call(this, "Awake");
        }

        public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(gameObject, routine);
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        Vector3 place;
        public Quaternion rotation;
        public Vector3 localScale = Vector3.one;

        /// <summary>Moving a parent carries its children.</summary>
        public Vector3 position
        {
            get => place;
            set
            {
                Vector3 moved = value - place;
                place = value;
                foreach (GameObject child in gameObject.children) child.transform.position += moved;
            }
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                double angle = eulerAngles.z * Math.PI / 180;
                translation = new Vector3((float)(translation.x * Math.Cos(angle) - translation.y * Math.Sin(angle)), (float)(translation.x * Math.Sin(angle) + translation.y * Math.Cos(angle)), translation.z);
            }
            position += translation;
        }

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;

        public void SetParent(Transform parent)
        {
            gameObject.parent?.children.Remove(gameObject);
            gameObject.parent = parent?.gameObject;
            parent?.gameObject.children.Add(gameObject);
        }
    }
}
