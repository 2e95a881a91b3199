// Stand-in for the Unity engine (not its code): what an animator state callback is told about its state.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string stateName;

        internal AnimatorStateInfo(string stateName)
        {
            this.stateName = stateName;
        }

        public bool IsName(string name) { return stateName == name; }
    }
}
