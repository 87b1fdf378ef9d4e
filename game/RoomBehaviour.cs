/*
 * Holds a room's action area; playerGarden reads live from the save singleton.
 */
using UnityEngine;

	public class RoomBehaviour : MonoBehaviour
	{
		public GameObject actionArea;
		public PlayerGardenData playerGarden => SaveLoad.instance.playerSaveData.playerGardenData;

		public void Move(Vector3 targetPos) { }
	}
