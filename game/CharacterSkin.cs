using UnityEngine;

// One character skin: the hand model put on each hand and the body material and mesh.
[CreateAssetMenu]
public class CharacterSkin : ScriptableObject
{
    public GameObject handSkin;
    public Material mainMaterial;
    public Mesh mainMesh;
}
