using UnityEngine;

// The runner's screens: the outlined player shown in the swipe tutorial, and the win and lose screens.
public class CanvasHandler : MonoBehaviour
{
    public GameObject playerGO;
    public GameObject winScreen;
    public GameObject loseScreen;
}
