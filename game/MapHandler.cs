using UnityEngine;

// The progression map panel opened from the start screen.
public class MapHandler : MonoBehaviour
{
}
