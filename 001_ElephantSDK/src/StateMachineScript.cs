using UnityEngine;

public class StateMachineScript : StateMachineBehaviour
{
	public int layerIndex;

	/// <summary>
	/// Turns the layer fully on while the state plays and off on exit; the layerIndex argument is
	/// used, not the serialized field.
	/// </summary>
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetLayerWeight(layerIndex, 1f);
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetLayerWeight(layerIndex, 0f);
	}
}
