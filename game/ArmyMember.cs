using UnityEngine;

// One member of the level's crowd; it dances at the level end.
public class ArmyMember : MonoBehaviour
{
    public Animator animator;
}
