using UnityEngine;

// The player's visual: the level end stops its running animation before the dance, and room item shadows start at its pivot.
public class PlayerBehaviour : MonoBehaviour
{
    public Animator animator;
    public Transform shadowEffectPivot;

    public void DisableAnimations()
    {
        animator.SetBool("IsMoving", false);
    }
}
