// Sound ids for SoundManager, indexing SoundResourceManager.audioTypeClips.
public enum AudioType { SFXWinClick }
