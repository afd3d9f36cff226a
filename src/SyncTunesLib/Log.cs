/*
 * Keeps a process-wide, in-memory list of timestamped log lines. Message, Warning and Error format
 * a line and append it under one lock. Clear empties the list under that same lock. Logs hands out
 * the list itself rather than a copy, and Program sends its contents with error reports.
 */
using System;
using System.Collections.Generic;

namespace SyncTunesLib
{
    /// <summary>
    /// The private constructor stops instances, so all state is static.
    /// </summary>
    class Log
    {
        private Log() { }

        private static List<string> logs = new List<string>();
        private static object sync = new object();

        public static List<string> Logs
        {
            get { return Log.logs; }
        }

        /// <summary>
        /// Clears under the same lock as LogIt.
        /// </summary>
        public static void Clear()
        {
            lock (sync)
            {
                Log.logs.Clear();
            }
        }

        public static void Message(string component, string message)
        {
            // Produces lines such as "<time> - M: comp:text"; Warning and Error lines use "W:" and
            // "E:" with no space after the colon.
            LogIt(string.Format("{0} - M: {1}:{2}", DateTime.Now.ToString(), component, message));
        }

        public static void Warning(string component, string warning, string problem)
        {
            LogIt(string.Format("{0} - W:{1}:{2}:{3}", DateTime.Now.ToString(), component, warning, problem));
        }

        public static void Error(string component, string message, string error)
        {
            LogIt(string.Format("{0} - E:{1}:{2}:{3}", DateTime.Now.ToString(), component, message, error));
        }

        /// <summary>
        /// Every append goes through here, so the lock on sync orders additions from concurrent
        /// threads.
        /// </summary>
        private static void LogIt(string message)
        {
            lock (sync)
            {
                Log.logs.Add(message);
            }
        }
    }
}
