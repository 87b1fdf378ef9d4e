using UnityEngine;

// Marks the rewarded upgrade button's click as live; it is enabled only while the video option is offered.
public class ButtonClickRw : MonoBehaviour
{
}
