using UnityEngine;

// The split-screen views: the layer of player 0's view and the character in the foreground.
public class CameraSplitterScript : MonoBehaviour
{
    public int viewerLayer0;
    public PlayerChar splitterChar;
}
