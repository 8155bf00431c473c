using UnityEngine;

namespace BraraVio.Unity.Runtime.Utils
{
    public static class MbsMath
    {
        public static float RoundToTheNearestX(this float value, float x) => Mathf.Round(value / x) * x;
    }
}
