/*
 * Static logging helpers over Unity's Debug. Info and debug both go to Debug.Log, and each Begin
 * method creates a LogBuilder given the matching log method and a header.
 */
using UnityEngine;

namespace BraraVio.Unity.Runtime.Common.Logging
{
    public static class SellarioLogger
    {
        public static void LogInfo(string msg) => Debug.Log(msg);

        public static void LogDebug(string msg) => Debug.Log(msg);

        public static void LogWarning(string msg) => Debug.LogWarning(msg);

        public static void LogError(string msg) => Debug.LogError(msg);

        public static LogBuilder BeginDebug(string header) => new LogBuilder(LogDebug, header);

        public static LogBuilder BeginError(string header) => new LogBuilder(LogError, header);
    }
}
