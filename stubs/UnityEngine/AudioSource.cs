// Stand-in for UnityEngine.AudioSource: records the clips it was asked to play and logs "Sound: <clip name>".
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }

        // Stand-in read-back: every clip played, in order.
        public readonly List<AudioClip> Played = new List<AudioClip>();

        public void Play() { isPlaying = clip != null; Record(clip); }
        public void PlayOneShot(AudioClip clip) => Record(clip);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Record(clip);
        public void Stop() => isPlaying = false;

        void Record(AudioClip c)
        {
            if (c == null) return;
            Played.Add(c);
            Debug.Log("Sound: " + c.name);
        }
    }
}
