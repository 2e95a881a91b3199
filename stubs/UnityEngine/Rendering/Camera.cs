// Stand-in for the Unity engine (not its code): a camera; only its orthographic size is kept.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }
}
