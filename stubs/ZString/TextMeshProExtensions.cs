// Stand-in for ZString's Unity-only TextMesh Pro extensions (Cysharp.Text.TextMeshProExtensions.SetTextFormat).
using TMPro;

namespace Cysharp.Text
{
    public static class TextMeshProExtensions
    {
        /// <summary>
        /// Builds a string first, unlike ZString's char-buffer path.
        /// </summary>
        public static void SetTextFormat<T1>(this TMP_Text text, string format, T1 arg1)
            => text.SetText(ZString.Format(format, arg1));

        public static void SetTextFormat<T1, T2>(this TMP_Text text, string format, T1 arg1, T2 arg2)
            => text.SetText(ZString.Format(format, arg1, arg2));
    }
}
