// Stand-in for UnityCommon.Audio.AudioHandler: the one sound player, playing clips on its AudioSource.
using UnityCommon.Singletons;
using UnityEngine;

namespace UnityCommon.Audio
{
    public class AudioHandler : SingletonBehaviour<AudioHandler>
    {
        public AudioClip coggsCollect;

        private AudioSource source;

        // The scene's handler, or a new one when the scene has none.
        public static new AudioHandler Instance
        {
            get
            {
                AudioHandler h = SingletonBehaviour<AudioHandler>.Instance;
                return h != null ? h : new GameObject("AudioHandler").AddComponent<AudioHandler>();
            }
        }

        protected override void Awake()
        {
            base.Awake();
            Source();
        }

        private AudioSource Source()
        {
            if (source == null)
            {
                source = GetComponent<AudioSource>();
                if (source == null)
                    source = gameObject.AddComponent<AudioSource>();
            }
            return source;
        }

        public void ProduceSoundImmediate(AudioClip clip)
        {
            if (clip != null)
                Source().PlayOneShot(clip);
        }
    }
}
