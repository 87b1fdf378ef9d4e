using UnityCommon.Audio;
using UnityEngine;

// Plays a clip at once through the one sound player.
public class InfiniteAudioManager
{
    public static readonly InfiniteAudioManager Instance = new InfiniteAudioManager();

    public void ProduceSoundImmediate(AudioClip clip)
    {
        AudioHandler.Instance.ProduceSoundImmediate(clip);
    }
}
