using UnityEngine;

public class StateMachineScript : StateMachineBehaviour
{
	public int layerIndex;

	/// <summary>
	/// Turns the serialized layer fully on while the state plays and off on exit.
	/// </summary>
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetLayerWeight(this.layerIndex, 1f);
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetLayerWeight(this.layerIndex, 0f);
	}
}
