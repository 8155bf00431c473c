using UnityEngine;

namespace BraraVio.Unity.Runtime.Utils
{
    public static class MbsStringUtils
    {
        public static readonly Color NICE_GREEN_TEXT_FIELD = new Color(0.37f, 0.82f, 0.42f);
        public static readonly Color NICE_RED_TEXT_FIELD = new Color(0.91f, 0.33f, 0.31f);

        /// <summary>
        /// Formats a stat for the UI: with the given decimals, optionally with a "+" on positive values and a "%",
        /// and optionally coloured green when it is above the neutral value (red below; swapped when lower is better)
        /// </summary>
        public static string FormatNumber(this float value, int decimals = 0, bool showSign = false, bool isPercentage = false,
            bool useColors = false, bool lowerIsBetter = false, float neutralValue = 0f)
        {
            string text = value.ToString("F" + decimals);
            if (showSign && value > 0)
                text = "+" + text;
            if (isPercentage)
                text += "%";
            if (!useColors || value == neutralValue)
                return text;

            Color color = (value > neutralValue) != lowerIsBetter ? NICE_GREEN_TEXT_FIELD : NICE_RED_TEXT_FIELD;
            return "<color=#" + ToHex(color.r) + ToHex(color.g) + ToHex(color.b) + ">" + text + "</color>";
        }

        private static string ToHex(float channel)
        {
            return Mathf.RoundToInt(channel * 255f).ToString("X2");
        }
    }
}
