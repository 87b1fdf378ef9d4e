/*
 * A shield component whose only hook is Unity's trigger-enter message.
 */
using UnityEngine;
using DG.Tweening;

	public class ShieldScript : MonoBehaviour
	{
		private void OnTriggerEnter(Collider other) { }
	}
