// Stand-in for UnityEngine.UI.Graphic: base of the UI drawables, holding colour and raycastTarget.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
    }
}
