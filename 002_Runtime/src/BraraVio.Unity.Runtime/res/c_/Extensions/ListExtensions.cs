using System.Collections.Generic;

namespace BraraVio.Unity.Runtime.Utils.Extensions
{
    public static class ListExtensions
    {
        public static void CopyTo<T>(this List<T> source, out List<T> copy) => copy = new List<T>(source);
    }
}
