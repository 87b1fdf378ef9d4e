/*
 * On Start, activates the character object at the index stored in activeCoupleIndex, skipping an
 * empty slot.
 */
using UnityCommon.Variables;
using UnityEngine;

public class ArcadeIdleCharacterBehaviour : MonoBehaviour
{
    private void Start()
    {
        this.SetPlayer();
    }

    /// <summary>
    /// This only activates; characters turned on by earlier calls stay on.
    /// </summary>
    public void SetPlayer()
    {
        if (this.characters[this.activeCoupleIndex.Value] != null)
        {
            this.characters[this.activeCoupleIndex.Value].SetActive(true);
        }
    }

    [SerializeField]
    private GameObject[] characters;

    [SerializeField]
    private IntVariable activeCoupleIndex;
}
