// Stand-in for the Unity engine (not its code): the axes a Rigidbody2D is held on.
namespace UnityEngine
{
    [System.Flags]
    public enum RigidbodyConstraints2D
    {
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4
    }
}
