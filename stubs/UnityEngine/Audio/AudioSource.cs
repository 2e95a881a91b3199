// Stand-in for the Unity engine (not its code): a sound player that records what it played instead of sounding.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [NonSerialized] List<string> _played;

        // Host: names of the clips played, oldest first; the host may clear it.
        public List<string> played { get { return _played ??= new List<string>(); } }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) Debug.LogError("PlayOneShot was called with a null AudioClip.");
            else played.Add(clip.name);
        }

        public void Play()
        {
            if (clip != null) played.Add(clip.name);
        }

        public void Stop() { }
    }
}
