/*
 * Static wrappers that read or write a whole file as text through System.IO.File; a write replaces
 * any existing file.
 */
using System.IO;

namespace BraraVio.Unity.Runtime.Platform.PC
{
    internal static class PcFileUtils
    {
        public static string ReadAllText(string filename)
        {
            return File.ReadAllText(filename);
        }

        public static void WriteAllText(string filename, string content)
        {
            File.WriteAllText(filename, content);
        }
    }
}
