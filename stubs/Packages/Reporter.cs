// Stand-in for the in-game log viewer's Reporter: a component carrying the size ReporterGUI scales by.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public float rectSize = 500f;
}
