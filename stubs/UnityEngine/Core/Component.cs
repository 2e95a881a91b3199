// Stand-in for the Unity engine (not its code): a part attached to a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject _go;

        public GameObject gameObject { get { return _go; } }
        public Transform transform { get { return _go.transform; } }
        /// <summary>
        /// This is read-only here, while Unity's Component.tag can also be set, which changes the
        /// GameObject's tag.
        /// </summary>
        public string tag { get { return _go.tag; } }
        public override string name
        {
            get { return _go != null ? _go.name : base.name; }
            set { if (_go != null && _go.name != value) _go.name = value; base.name = value; }
        }

        public bool CompareTag(string t) { return _go.CompareTag(t); }
        public T GetComponent<T>() { return _go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return _go.GetComponent(type); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return _go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return _go.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(List<T> result) { _go.GetComponentsInChildren(result); }
        public T GetComponentInParent<T>() { return _go.GetComponentInParent<T>(); }
    }
}
