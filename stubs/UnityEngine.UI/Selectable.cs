// Stand-in for UnityEngine.UI.Selectable and ColorBlock: interactable flag and tint colours of a UI control.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public ColorBlock colors { get; set; } = new ColorBlock { normalColor = Color.white };
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
    }
}
