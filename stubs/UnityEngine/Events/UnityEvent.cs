// Stand-in for the Unity engine (not its code): an event without argument.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { calls.Add(call); }

        public void Invoke()
        {
            invokePersistent();
            foreach (UnityAction a in calls.ToArray()) a();
        }
    }
}
