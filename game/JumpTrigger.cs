/*
 * Sets the Animator's Jump trigger once, the first time a collider tagged Player enters this
 * trigger.
 */
using UnityEngine;

public class JumpTrigger : MonoBehaviour
{
    private Animator animator;
    private bool isTriggered;

    private void Awake() => animator = GetComponent<Animator>();

    private void OnTriggerEnter(Collider other)
    {
        if (!isTriggered && other.CompareTag("Player"))
        {
            isTriggered = true;

            animator.SetTrigger("Jump");
        }
    }
}
