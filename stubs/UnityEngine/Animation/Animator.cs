// Stand-in for the Unity engine (not its code): Animator, a state machine of named states the host builds.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [Serializable]
        public class StateData
        {
            public string name;
            public float length;
            public string next;
            public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
            public List<EventData> events = new List<EventData>();
        }

        [Serializable]
        public class EventData
        {
            public float time;
            public string method;
        }

        public List<StateData> states = new List<StateData>();

        [NonSerialized] StateData current, pending;
        [NonSerialized] float time;

        public string currentState { get { return current?.name; } }

        // Host: the first state added is the default one; next (null = loop) follows when length runs out.
        public void AddState(string name, float length, string next = null, params StateMachineBehaviour[] behaviours)
        {
            states.Add(new StateData { name = name, length = length, next = next, behaviours = new List<StateMachineBehaviour>(behaviours) });
        }

        // Host: at time into the state, calls method by name on this object's MonoBehaviours.
        public void AddEvent(string state, float time, string method)
        {
            find(state)?.events.Add(new EventData { time = time, method = method });
        }

        // Takes effect in the next animator update; the last call of a frame wins.
        public void Play(string stateName)
        {
            StateData s = find(stateName);
            if (s != null) pending = s;
        }

        /// <summary>
        /// The transition duration is ignored here: the state switches outright on the next update,
        /// whereas Unity blends into it over that time.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }

        /// <summary>
        /// This does nothing here, so no parameter is stored or read; in Unity it sets the named
        /// float parameter, which can drive transitions and blend trees.
        /// </summary>
        public void SetFloat(string name, float value) { }

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour
        {
            var list = new List<T>();
            foreach (StateData s in states)
                foreach (StateMachineBehaviour b in s.behaviours)
                    if (b is T t && !list.Contains(t)) list.Add(t);
            return list.ToArray();
        }

        StateData find(string stateName)
        {
            foreach (StateData s in states) if (s.name == stateName) return s;
            Debug.LogWarning("Animator: state '" + stateName + "' could not be found on " + name);
            return null;
        }

        AnimatorStateInfo info(StateData s) { return new AnimatorStateInfo(s.name); }

        void change(StateData s)
        {
            if (current != null) foreach (StateMachineBehaviour b in current.behaviours) b.OnStateExit(this, info(current), 0);
            current = s;
            time = 0f;
            foreach (StateMachineBehaviour b in s.behaviours) b.OnStateEnter(this, info(s), 0);
        }

        void fire(StateData s, float from, float to)
        {
            foreach (EventData e in s.events)
                if (e.time >= from && e.time < to) Engine.SendMessage(gameObject, e.method);
        }

        void step(float dt)
        {
            if (states.Count == 0) return;
            if (current == null) change(states[0]);
            if (pending != null)
            {
                StateData p = pending;
                pending = null;
                if (p != current) change(p);
            }
            StateData s = current;
            float prev = time;
            time += dt;
            fire(s, prev, time);
            foreach (StateMachineBehaviour b in s.behaviours) b.OnStateUpdate(this, info(s), 0);
            if (time < s.length) return;
            if (s.next != null)
            {
                StateData n = find(s.next);
                if (n != null) change(n);
            }
            else if (s.length > 0f)
            {
                time %= s.length;
                fire(s, 0f, time);
            }
        }

        [ModuleInitializer]
        internal static void Init()
        {
            Engine.onAfterUpdate += dt =>
            {
                foreach (Animator a in Engine.Live<Animator>())
                    if (a.isActiveAndEnabled) a.step(Time.deltaTime);
            };
        }
    }
}
