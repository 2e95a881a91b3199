// Stand-in for the Unity engine (not its code): scene objects, their components and activation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool isPrefab, dontDestroy;
        [NonSerialized] Transform _transform;
        [NonSerialized] internal bool _active = true;

        /// <summary>
        /// Any string can be set here, while Unity's tag setter rejects tags that are not defined
        /// in the project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public bool isStatic;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            bool rect = Array.IndexOf(types, typeof(RectTransform)) >= 0;
            _transform = (Transform)Activator.CreateInstance(rect ? typeof(RectTransform) : typeof(Transform));
            attach(_transform);
            Engine.register(this);
            foreach (Type t in types)
                if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        internal void attach(Component c)
        {
            c._go = this;
            c.name = name;
            components.Add(c);
        }

        public Transform transform { get { return _transform; } }
        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (!_active || isDestroyed) return false;
                Transform p = _transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public override string name
        {
            get { return base.name; }
            set { base.name = value; if (components != null) foreach (Component c in components) c.name = value; }
        }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            List<Behaviour> before = Engine.activeBehaviours(this);
            _active = value;
            Engine.activationChanged(this, before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        /// <summary>
        /// RequireComponent is not honoured here: no required components are added along with the
        /// new one, unlike Unity.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Cloner.fillDefaults(c);
            attach(c);
            Engine.componentAdded(c);
            return c;
        }

        /// <summary>
        /// Any string compares here, while Unity's CompareTag reports an error for a tag that is
        /// not defined in the project.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.isDestroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (!c.isDestroyed && c is T t) list.Add(t);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            collect(list, includeInactive);
            return list.ToArray();
        }
        public void GetComponentsInChildren<T>(List<T> result)
        {
            result.Clear();
            collect(result, false);
        }
        void collect<T>(List<T> list, bool includeInactive)
        {
            if (isDestroyed || (!includeInactive && !activeInHierarchy)) return;
            foreach (Component c in components)
                if (!c.isDestroyed && c is T t) list.Add(t);
            foreach (Transform child in _transform.children) child.gameObject.collect(list, includeInactive);
        }
        /// <summary>
        /// Inactive parents are searched here too, while Unity's GetComponentInParent without
        /// includeInactive skips components on inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
    }
}
