using UnityEngine;

// The game's clips and sound-side prefabs; the sound players pick their clips here.
public class SoundResourceManager : Singleton<SoundResourceManager>
{
    public AudioClip coggsCollect;
    public AudioClip successClip;
    public AudioClip[] audioTypeClips;
    public AudioClip[] levelEventClips;
    public GameObject floatingMoneyPrefab;
}
