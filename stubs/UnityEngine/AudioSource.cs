// Stand-in for UnityEngine.AudioSource: records the clips it was asked to play and logs "Sound: <clip name>".
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        // Stand-in read-back: every clip played, in order.
        public readonly List<AudioClip> Played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null) return;
            Played.Add(clip);
            Debug.Log("Sound: " + clip.name);
        }
    }
}
