using UnityEngine;

	public class RoomBehaviour : MonoBehaviour
	{
		/// <summary>
		/// Takes a target position as a Vector3 in world or local space, per the caller's
		/// convention.
		/// </summary>
		public void Move(Vector3 targetPos) { }
	}
