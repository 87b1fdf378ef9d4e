using UnityEngine;

// The runner row at the finish: how many run in the row and the points the finish generated.
public class PlayerController : MonoBehaviour
{
    public static PlayerController ins;

    public int playersInRunningRow;
    public float generatedPointsAtFinish;

    private void Awake()
    {
        ins = this;
    }
}
