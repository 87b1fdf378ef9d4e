using UnityCommon.Audio;

// Plays the clip of a sound id through the one sound player.
public class SoundManager
{
    public static readonly SoundManager Instance = new SoundManager();

    public void PlayAudio(AudioType type)
    {
        AudioHandler.Instance.ProduceSoundImmediate(SoundResourceManager.Instance.audioTypeClips[(int)type]);
    }
}
