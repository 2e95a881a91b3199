// Stand-in for the Unity engine (not its code): Instantiate's copy of an object and its hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static Dictionary<Type, bool> plain = new Dictionary<Type, bool>();

        internal static T clone<T>(T original, Transform parent, Vector3? pos, Quaternion? rot) where T : Object
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                copyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            Engine.beginBuild();
            try
            {
                var pairs = new List<KeyValuePair<Component, Component>>();
                GameObject root = make(src, map, pairs);
                foreach (var p in pairs) copyFields(p.Key, p.Value, map);
                root.name = src.name + "(Clone)";
                Transform t = root.transform;
                t.SetParent(parent, false);
                if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
                else if (parent == null) { t.position = src.transform.position; t.rotation = src.transform.rotation; }
                // The copies get Awake and OnEnable only when the outermost build ends, so inside
                // Engine.Build they run after the action returns, while Unity runs them before
                // Instantiate returns.
                foreach (var p in pairs) if (p.Value is MonoBehaviour mb) Engine.defer(mb);
            }
            finally { Engine.endBuild(); }
            return (T)map[original];
        }

        static GameObject make(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            go.tag = src.tag; go.layer = src.layer; go.isStatic = src.isStatic; go._active = src.activeSelf;
            map[src] = go;
            foreach (Component c in src.components)
            {
                if (c.isDestroyed) continue;
                Component n = c is Transform ? go.transform : (Component)Activator.CreateInstance(c.GetType(), true);
                if (!(c is Transform)) go.attach(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in src.transform.children)
                make(child.gameObject, map, pairs).transform.SetParent(go.transform, false);
            return go;
        }

        static void copyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(dst, remap(f.GetValue(src), map));
                }
            }
        }

        static object remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (map.TryGetValue(v, out object mapped)) return mapped;
            Type t = v.GetType();
            if (v is Object o)
            {
                if (!(o is ICloneOwned)) return v;
                Object copy = (Object)Activator.CreateInstance(t, true);
                map[v] = copy;
                copyFields(o, copy, map);
                copy.name = o.name;
                return copy;
            }
            if (t.IsPrimitive || t.IsEnum || v is string || isPlain(t)) return v;
            if (v is Array a)
            {
                Array n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(remap(a.GetValue(i), map), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v) n.Add(remap(item, map));
                return n;
            }
            // Every [Serializable] class is copied field by field, so public dictionary and set
            // fields are copied as well. Unity's serializer skips those, and its clone keeps their
            // constructor values.
            if (!t.IsValueType && !t.IsSerializable) return v;
            object c = t.IsValueType ? v : RuntimeHelpers.GetUninitializedObject(t);
            // A plain class object that several fields point to stays shared in the copy. Without
            // SerializeReference, Unity's serializer gives each field its own copy.
            if (!t.IsValueType) map[v] = c;
            for (Type b = t; b != null && b != typeof(object) && b != typeof(ValueType); b = b.BaseType)
                foreach (FieldInfo f in b.GetFields(Fields))
                    if (!f.IsNotSerialized && !f.IsLiteral) f.SetValue(c, remap(f.GetValue(v), map));
            return c;
        }

        /// <summary>As the engine's serializer does: serialized fields of game types are never null.</summary>
        internal static void fillDefaults(object o, int depth = 0)
        {
            // Nesting stops after eight levels here; Unity's serializer goes down ten.
            for (Type t = o.GetType(); depth < 8 && t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    Type ft = f.FieldType;
                    if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral || f.GetValue(o) != null || typeof(Object).IsAssignableFrom(ft)) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (ft == typeof(string)) f.SetValue(o, "");
                    else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(ft));
                    else if (ft.IsClass && ft.IsSerializable && !ft.IsAbstract)
                    {
                        object n = Activator.CreateInstance(ft, true);
                        fillDefaults(n, depth + 1);
                        f.SetValue(o, n);
                    }
                }
        }

        static bool isPlain(Type t)
        {
            if (!t.IsValueType) return false;
            if (plain.TryGetValue(t, out bool p)) return p;
            p = true;
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (!(f.FieldType.IsPrimitive || f.FieldType.IsEnum || isPlain(f.FieldType))) p = false;
            return plain[t] = p;
        }
    }
}
