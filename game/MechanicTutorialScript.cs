/*
 * Flags an entering player for the tutorial: any player in one-versus-one matches, otherwise only
 * a collider tagged for player one.
 */
using UnityEngine;

public class MechanicTutorialScript : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player_P1") || GameManager.matchType == GameManager.MatchType.One_vs_One)
		{
			PlayerChar playerChar = other.GetComponent<PlayerChar>();
			if (playerChar != null)
			{
				playerChar.tutorialgRU = true;
			}
		}
	}
}
