// Stand-in for TextMeshPro (TMPro): TMP_Text with TextMeshProUGUI (UI) and TextMeshPro (3-D) keeping their text.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : Graphic
    {
        [SerializeField] private string m_text = "";

        public string text { get => m_text; set => m_text = value ?? ""; }

        public void SetText(string sourceText, bool syncTextInputBox = true) => text = sourceText;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }
}
