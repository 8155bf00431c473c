using System.Collections.Generic;

namespace BraraVio.Unity.Runtime.Utils.Extensions
{
    public static class ListExtensions
    {
        public static void CopyTo<T>(this List<T> source, out List<T> copy) => copy = new List<T>(source);

        // Fisher-Yates shuffle in place, drawn from UnityEngine.Random so that a seeded run repeats
        public static void Shuffle<T>(this List<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                T temp = list[i];
                list[i] = list[j];
                list[j] = temp;
            }
        }
    }
}
