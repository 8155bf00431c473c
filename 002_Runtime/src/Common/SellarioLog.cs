/*
 * Builds a log message in a pooled ZString builder through chained Append calls and hands the
 * finished text to a callback. Log must be called once at the end, since it disposes the builder.
 */
using System;
using Cysharp.Text;
using BraraVio.Unity.Runtime;
using BraraVio.Unity.Runtime.Common.Logging;
using UnityEngine;
using Debug = System.Diagnostics.Debug;

namespace BraraVio.Unity.Runtime.Common.Logging
{
    public class LogBuilder
    {
        private Utf16ValueStringBuilder _str;
        private Action<string> _logCallback;

        internal LogBuilder(Action<string> logCallback)
        {
            _logCallback = logCallback;
            _str = ZString.CreateStringBuilder();
        }

        /// <summary>
        /// The header becomes the first line, with a line break after it.
        /// </summary>
        internal LogBuilder(Action<string> logCallback, string header) : this(logCallback)
        {
            _str.AppendLine(header);
        }

        public LogBuilder Append(string msg)
        {
            _str.Append(msg);
            return this;
        }

        public LogBuilder Append(int msg)
        {
            _str.Append(msg);
            return this;
        }

        public LogBuilder Append(float msg)
        {
            _str.Append(msg);
            return this;
        }
        
        public LogBuilder Append<T>(T msg)
        {
            _str.Append(msg);
            return this;
        }

        public LogBuilder NewLine(string msg)
        {
            _str.AppendLine(msg);
            return this;
        }

        public void Log()
        {
            // The string is produced before Dispose, because Dispose releases the builder's
            // buffer.
            _logCallback(_str.ToString());
            _str.Dispose();
        }
    }
}
