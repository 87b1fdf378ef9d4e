using UnityEngine;

// The garden's inventory: the rooms browser only hands it to SaveLoad.Save.
public class InventoryManager : MonoBehaviour
{
}
