// Stand-in for the Unity engine (not Unity's code): the object model. GameObject, Component,
// Transform and MonoBehaviour, with Unity's names and semantics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        // A new object joins the scene being built, as in Unity.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }
        public void SetActive(bool value) { activeSelf = value; }
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
        // Calls the method of that name on every behaviour of an active object, enabled or not.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeSelf)
                return;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(behaviour, methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        // A child follows its parent and turns with its y angle: 180 mirrors x.
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + Turn(localPosition); }
            set { localPosition = parent == null ? value : Turn(value - parent.position); }
        }
        Vector3 Turn(Vector3 v)
        {
            return new Vector3(v.x * (float)Math.Cos(parent.eulerAngles.y * Math.PI / 180), v.y, v.z);
        }
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }
        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.behaviour == this);
        }
        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.behaviour == this && i.name == methodName);
        }
    }
}
