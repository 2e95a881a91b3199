// Stand-in for the Unity engine (not its code): data assets.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject o = (ScriptableObject)Activator.CreateInstance(type, true);
            o.name = type.Name;
            Cloner.fillDefaults(o);
            return o;
        }
    }

    /// <summary>Marks assets that belong to the component referring to them (Instantiate copies them).</summary>
    internal interface ICloneOwned { }
}
