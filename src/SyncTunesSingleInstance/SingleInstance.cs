/*
 * Keeps one instance per session with a Local named mutex keyed by the entry assembly GUID. Start
 * reports whether this call created the mutex, and Stop releases it; it should run only after
 * Start returned true, on the same thread.
 */
using System;
using System.Threading;

namespace SyncTunesSingleInstance
{
    public static class SingleInstance
    {
        private static Mutex mutex;

        public static bool Start()
        {
            Boolean createdNew = false;
            String mutexName = String.Format("Local\\{0}", ProgramInfo.AssemblyGuid);
            mutex = new Mutex(true, mutexName, out createdNew);
            return createdNew;
        }

        public static void Stop()
        {
            mutex.ReleaseMutex();
        }
    }
}
