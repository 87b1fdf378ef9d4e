// Stand-in for QuickOutline's Outline: a component that can be enabled and disabled; draws nothing.
using UnityEngine;

namespace QuickOutline.Scripts
{
    public class Outline : MonoBehaviour { }
}
