// Stand-in for the Unity engine (not its code): the base of game scripts, with Invoke and coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.invoke(this, methodName, time); }
        public void CancelInvoke() { Engine.cancelInvoke(this, null); }
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine); }
    }
}
