/*
 * Buffers trace events in memory and writes them as a Chrome tracing JSON document to a
 * timestamped file in a Telemetry folder relative to the working directory. The constructor
 * creates the file. Open must come first to buffer the header, then Append adds one event per
 * call. Flush writes the buffer and empties it, and Close finishes the JSON and closes the stream.
 * One lock guards the buffer for every operation.
 */
using System;
using System.IO;
using System.Text;

namespace BraraVio.Unity.Runtime.Common.Telemetry
{
    internal class ChromeTracingFile
    {
        private readonly string _filename;
        private readonly StringBuilder _str;
        private readonly object _locker;
        private readonly FileStream _fs;

        public ChromeTracingFile()
        {
            var path = "Telemetry";
            if (Directory.Exists(path) == false)
                Directory.CreateDirectory(path);
            
            var now = DateTime.Now;
            // The name has one-second resolution, so two instances created in the same second
            // resolve to the same path, and File.Create truncates any existing file.
            this._filename = $"profile_{now.Year}-{now.Month:00}-{now.Day:00}_{now.Hour:00}-{now.Minute:00}-{now.Second:00}.json";
            this._filename = Path.Combine(path, this._filename);
            
            this._fs = File.Create(this._filename);
            this._str = new StringBuilder();
            this._locker = new object();
        }

        public void Open()
        {
            lock (_locker)
            {
                _str.Append(WriteHeader());
            }
        }

        public void Append(string text)
        {
            lock (_locker)
            {
                _str.Append("\t");
                _str.Append(text);
                _str.Append(",\n");
            }
        }

        public void Close()
        {
            lock (_locker)
            {
                // Every entry ends with a comma and a newline, so the comma is second from last.
                // Entries A and B leave tab A comma newline tab B, and the footer then adds a
                // newline, the closing bracket and the brace.
                if (_str.Length > 2 && _str[_str.Length - 2] == ',')
                    _str.Remove(_str.Length - 2, 2); //remove last comma
                _str.Append(WriteFooter());
            }

            Flush();
            this._fs.Close();
        }

        public void Flush()
        {
            lock (_locker)
            {
                // leaveOpen is true, so disposing the writer flushes it without closing _fs.
                // UTF8Encoding(false) writes no byte-order mark.
                using (TextWriter writer = new StreamWriter(this._fs, new UTF8Encoding(false), 1024, true))
                    writer.Write(this._str.ToString());
                _str.Clear();
            }
        }


        private static string WriteHeader()
        {
            return "{" +
                   "\"otherData\": {}, " +
                   "\"displayTimeUnit\": \"ms\", " +
                   "\"traceEvents\":[\n";
        }

        private static string WriteFooter()
        {
            return "\n]}";
        }
    }
}
