// Stand-in for the Unity engine (not its code): an event with one argument, derived for each use (e.g. a value change).
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }

        public void Invoke(T0 arg0)
        {
            invokePersistent(arg0);
            foreach (UnityAction<T0> a in calls.ToArray()) a(arg0);
        }
    }
}
