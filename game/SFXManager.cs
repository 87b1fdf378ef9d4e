using UnityCommon.Audio;

// Plays the clip of a gameplay event through the one sound player.
public class SFXManager
{
    public enum LevelEvent { PLAYER_STUMBLE }

    public static readonly SFXManager instance = new SFXManager();

    public void OnLevelEvent(LevelEvent e)
    {
        AudioHandler.Instance.ProduceSoundImmediate(SoundResourceManager.Instance.levelEventClips[(int)e]);
    }
}
