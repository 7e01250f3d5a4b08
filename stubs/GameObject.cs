// Stand-in for Unity's UnityEngine objects: Object, GameObject, Component, Behaviour and
// MonoBehaviour, with only the members that the scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj, float t = 0f)
        {
            // A delay of zero destroys at once in this stub, while Unity puts the actual
            // destruction off until after the current Update loop.
            Engine.destroyAfter(obj, t);
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// This stub returns only the name, while Unity's ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() => name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy) call(value ? "OnEnable" : "OnDisable");
            }
        }

        internal object call(string method, object arg = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return null;
            return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.startRoutine(this, routine);
        public void StartCoroutine(string methodName) => Engine.startRoutine(this, (IEnumerator)call(methodName), methodName);
        public void StopCoroutine(string methodName) => Engine.stopRoutines(this, methodName);
        public void Invoke(string methodName, float time) => Engine.invokeAfter(this, methodName, time);
        public static void print(object message) => Debug.Log(message);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour b && !Engine.loading && activeInHierarchy) wake(b);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (Engine.loading || was == activeInHierarchy) return;
            if (value) activate(); else deactivate();
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
        /// a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        // Calls the method of that name on every behaviour of the object, disabled ones too.
        public void SendMessage(string methodName, object value = null)
        {
            // When no behaviour has the method, this stub stays silent, while Unity's SendMessage
            // logs an error by default.
            if (destroyed || !activeInHierarchy) return;
            foreach (MonoBehaviour b in behaviours) b.call(methodName, value);
        }

        internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>().ToList();
        IEnumerable<GameObject> children => transform.children.Select(c => c.gameObject).ToList();

        static void wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; b.call("Awake"); }
            if (b.enabled) b.call("OnEnable");
        }

        internal void activate()
        {
            foreach (MonoBehaviour b in behaviours) wake(b);
            foreach (GameObject child in children) if (child.active) child.activate();
        }

        internal void deactivate()
        {
            foreach (MonoBehaviour b in behaviours) if (b.enabled) b.call("OnDisable");
            foreach (GameObject child in children) if (child.active) child.deactivate();
        }

        internal void destroy()
        {
            if (destroyed) return;
            if (activeInHierarchy) deactivate();
            active = false;
            foreach (GameObject child in children) child.destroy();
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            Engine.objects.Remove(this);
        }
    }
}
