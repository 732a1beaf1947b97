/*
 * Buffers log text in memory and appends it to a file when a Writer from Write() is disposed,
 * typically at the end of a using block. Every Writer shares its LogFile's buffer and path, and
 * the buffer is cleared after each write.
 */
namespace EvtaTix
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using Utilities;

    public class LogFile
    {
        #region Public API

        public LogFile(string filePath)
        {
            _filePath = filePath;
            _sb = new StringBuilder(StartBufferSize);
        }


        #endregion

        #region Privates

        private const int StartBufferSize = 1000;

        private readonly string _filePath;
        private readonly StringBuilder _sb;

        #endregion


        public Writer Write()
        {
            return new Writer(this);
        }

        /// <summary>
        /// This struct holds the same StringBuilder reference as its LogFile, so text added through
        /// any Writer lands in one shared buffer.
        /// </summary>
        public struct Writer : System.IDisposable
        {
            public Writer(LogFile logFile)
            {
                _sb = logFile._sb;
                _filePath = logFile._filePath;
            }

            /// <summary>
            /// Calls to this method, including evaluation of their arguments, are dropped at
            /// compile time unless LOG_FILES is defined.
            /// </summary>
            [Conditional("LOG_FILES")]
            public void AddString(string str)
            {
                _sb.Append(str);
            }

            [Conditional("LOG_FILES")]
            public void AddKeyValuePair(string key, string value)
            {
            }

            [Conditional("LOG_FILES")]
            public void AddDictionary<TKey, TValue>(Dictionary<TKey, TValue> dict)
            {
                if (dict == null)
                    return;

                foreach (var kvp in dict)
                {
                }
            }

            /// <summary>
            /// Dispose itself always compiles, but the WriteToFile call inside it disappears when
            /// LOG_FILES is not defined.
            /// </summary>
            public void Dispose()
            {
                WriteToFile();
            }

            [Conditional("LOG_FILES")]
            private void WriteToFile()
            {
                // appends to the file
                File.AppendAllText(_filePath, _sb.ToString());
                // Clearing the buffer keeps the next dispose from appending the same text a second
                // time.
                _sb.Length = 0;
            }

            private readonly StringBuilder _sb;
            private readonly string _filePath;
        }
    }
}
