using UnityCommon.Audio;
using UnityEngine;

// Plays UI clips through the one sound player.
public class AudioController
{
    public static readonly AudioController instance = new AudioController();

    public AudioClip SuccessClip => SoundResourceManager.Instance.successClip;

    public void PlaySound(AudioClip clip)
    {
        AudioHandler.Instance.ProduceSoundImmediate(clip);
    }
}
