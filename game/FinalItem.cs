/*
 * Switches its own component off in Start, leaving the GameObject active.
 */
using UnityEngine;

public class FinalItem : MonoBehaviour
{
	private void Start()
	{
		enabled = false;
	}
}
