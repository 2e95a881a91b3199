// Stand-in for the Unity engine (not its code): script attached to animator states; each animator clone owns its copies.
namespace UnityEngine
{
    public abstract class StateMachineBehaviour : ScriptableObject, ICloneOwned
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
