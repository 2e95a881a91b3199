// Stand-in for the Unity engine (not its code): what an animator state callback is told about its state.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string stateName;

        public float length { get; }
        public float normalizedTime { get; }

        internal AnimatorStateInfo(string stateName, float time, float length)
        {
            this.stateName = stateName;
            this.length = length;
            normalizedTime = length > 0f ? time / length : 0f;
        }

        public bool IsName(string name) { return stateName == name; }
    }
}
