// Stand-in for the Steam client API (not its code): Callback<T>, a handler registered for callbacks of type T.
using System.Collections.Generic;

namespace Steamworks
{
    public sealed class Callback<T> where T : struct
    {
        public delegate void DispatchDelegate(T param);

        static readonly List<Callback<T>> registered = new List<Callback<T>>();
        readonly DispatchDelegate func;

        Callback(DispatchDelegate func) { this.func = func; }

        public static Callback<T> Create(DispatchDelegate func)
        {
            Callback<T> c = new Callback<T>(func);
            registered.Add(c);
            return c;
        }

        // Handlers on destroyed engine objects are dropped; the rest get the callback in the order they registered.
        internal static void dispatch(T param)
        {
            registered.RemoveAll(c => c.func.Target is UnityEngine.Object o && !o);
            foreach (Callback<T> c in registered.ToArray()) c.func(param);
        }
    }
}
