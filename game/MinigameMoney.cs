/*
 * Declares an empty component with no behavior, which can mark game objects.
 */
using UnityEngine;

public class MinigameMoney : MonoBehaviour
{
}
