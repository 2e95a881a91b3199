// Stand-in for the Unity engine (not its code): a material; nothing draws here, so the shader values set on it are not kept.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name) { this.name = name; }

        public void SetFloat(string name, float value) { }
        public void SetVector(string name, Vector4 value) { }
    }
}
