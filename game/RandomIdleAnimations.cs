/*
 * On each entry to its state, sets the Animator float randomIdle to a random value from 0 to 1.
 */
using UnityEngine;
public class RandomIdleAnimations : StateMachineBehaviour
{
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetFloat("randomIdle", UnityEngine.Random.Range(0f, 1f));
	}
}
