// Stand-in for UnityEngine.UI.Image: holds its sprite and fill amount; SetNativeSize sizes the rect to the sprite.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        [SerializeField] private float m_FillAmount = 1f;

        public Sprite sprite { get; set; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }

        public void SetNativeSize()
        {
            if (sprite != null && transform is RectTransform rt) rt.sizeDelta = sprite.size;
        }
    }
}
