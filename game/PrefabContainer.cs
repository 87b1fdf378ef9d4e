/*
 * A ScriptableObject asset, made from Unity's default Create menu entry, that gathers effect,
 * door, obstacle and money prefabs plus green and gold money materials for other code to
 * reference.
 */
using ElephantSDK;
using UnityEngine;

[CreateAssetMenu]
public class PrefabContainer : ScriptableObject
{
    public GameObject smokeParticle;

    public GameObject verticalPlatform;

    public GameObject selectEffect;

    public GameObject winDoor;

    public GameObject loseDoor;

    public GameObject airFan;

    public GameObject spinWheel;

    public GameObject vacuum;

    public GameObject obstacle;

    public GameObject bank;

    public Material greenMoney;

    public Material goldMoney;

    public GameObject emojiPf;

    public GameObject textPf;

    public GameObject doorChangeEffect;
    public GameObject shieldImpact;

    public GameObject stackMoneyPref;
    /// <summary>
    /// Arrays may be left empty in the asset, so check Length before indexing them.
    /// </summary>
    public GameObject[] stackPrefabs;
    public GameObject[] foodCollection;
}
