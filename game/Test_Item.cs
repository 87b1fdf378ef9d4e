using UnityEngine;

// Marks a checkpoint item of a level prefab.
public class Test_Item : MonoBehaviour
{
}
