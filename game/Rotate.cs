/*
 * Spins the object continuously by a serialized per-axis angle.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	[SerializeField] private Vector3 angle;

	private void Start() {
	}

	private void Update() {

		// Scaling by deltaTime makes angle degrees per second.
		transform.Rotate(angle * Time.deltaTime);
	}

}
