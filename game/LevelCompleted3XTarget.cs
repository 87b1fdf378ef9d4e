/*
 * Component that only carries an integer xAmount, set in the Inspector or by other code.
 */
using UnityEngine;

public class LevelCompleted3XTarget : MonoBehaviour
{
    public int xAmount;
}
