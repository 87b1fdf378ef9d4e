/*
 * Holds an IntVariable index and an array of character GameObjects, with a public parameterless
 * SetCharacter method.
 */
using UnityCommon.Variables;
using UnityEngine;

public class NameCharacterSelector : MonoBehaviour
{
    [SerializeField] private IntVariable activeCharacterIndex;
    [SerializeField] private GameObject[] characters;
    
   
    public void SetCharacter()
    {
    }
}
