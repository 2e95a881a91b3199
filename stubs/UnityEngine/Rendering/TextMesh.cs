// Stand-in for the Unity engine (not its code): text shown in the world; its MeshRenderer measures it.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
        public float characterSize = 1f;
        public int fontSize;
    }
}
