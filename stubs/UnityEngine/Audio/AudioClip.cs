// Stand-in for the Unity engine (not its code): a sound asset; the host makes named placeholders.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        AudioClip() { }

        public static AudioClip Create(string name) { return new AudioClip { name = name }; }
    }
}
