// Stand-in for the Unity engine (not its code): coroutine handles and what a coroutine can wait for.
namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction { internal Coroutine() { } }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
