// Stand-in for TextMesh Pro text (TMPro.TMP_Text, TextMeshProUGUI, TMP_FontAsset): holds what it would show and draws nothing.
using System.Text.RegularExpressions;

namespace TMPro
{
    public enum TextAlignmentOptions { Center = 0x202 }
    [System.Flags] public enum FontStyles { Normal = 0x0 }

    public class TMP_FontAsset : UnityEngine.ScriptableObject { }

    public class TMP_TextInfo
    {
        public int characterCount;
    }

    public abstract class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        [UnityEngine.SerializeField] protected string m_text = "";
        [UnityEngine.SerializeField] protected TMP_FontAsset m_fontAsset;
        public virtual string text { get => m_text; set => m_text = value ?? ""; }
        public TMP_FontAsset font { get => m_fontAsset; set => m_fontAsset = value; }
        public FontStyles fontStyle { get; set; }
        public TextAlignmentOptions alignment { get; set; }
        public bool enableWordWrapping { get; set; } = true;
        public int maxVisibleCharacters { get; set; } = 99999;
        public TMP_TextInfo textInfo { get; } = new TMP_TextInfo();

        public void SetText(string sourceText) => text = sourceText;
        public void SetText(string sourceText, bool syncTextInputBox) => text = sourceText;

        // Lays the text out: each sprite tag is one character, other rich-text tags show none.
        public void ForceMeshUpdate()
        {
            textInfo.characterCount = Regex.Replace(Regex.Replace(m_text, "<sprite[^>]*>", " "), "<[^>]*>", "").Length;
        }

        // Loads the font asset's glyphs and material for drawing; nothing is drawn here.
        public void UpdateFontAsset() { }
    }

    public class TextMeshProUGUI : TMP_Text { }
}
