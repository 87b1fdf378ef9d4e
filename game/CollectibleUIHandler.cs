using UnityEngine;

// The collectible counter on the runner's screen.
public class CollectibleUIHandler : MonoBehaviour
{
}
