/*
 * Tracks process-wide whether iTunes accepts COM calls. The status starts UNKNOWN and is changed
 * by setStatus and by the COM event handlers that ITunesBridge.Init attaches. All reads and writes
 * take one lock object, which getSyncObject also hands out so a caller can hold it across a COM
 * probe and the status update that follows. Static helpers check whether iTunes is running,
 * installed or blocked by a modal dialog, and show a custom message box.
 */
using iTunesLib;
using System;
using System.Windows.Forms;

using SyncTunesLib;

namespace ITunesInfo
{
    public class ITunesStatusChecker
    {
        public enum COMSTatus
        {
            READY,
            STOP,
            UNKNOWN,
            EXIT
        };

        /// <summary>
        /// Stays UNKNOWN until Init's probe or a COM event sets it.
        /// </summary>
        private static COMSTatus _status = COMSTatus.UNKNOWN;

        private static Object _syncObj = new Object();

        public static object getSyncObject()
        {
            return _syncObj;
        }

        public static bool isRunning()
        {
            // -1 means no iTunes process was found.
            int running = Utils.isProcessesRunning("itunes");            
            return (running != -1);
        }

        public static bool isInstalled()
        {
            return (Env.Instance.iTunesPath.Length > 0);
        }

        /// <summary>
        /// Counts as modal when more than one custom modal dialog window is found, or when no main
        /// iTunes window is, searching with the value from the process lookup. Returns false when
        /// iTunes is not running.
        /// </summary>
        public static bool isShowingModal()
        {
            int running = Utils.isProcessesRunning("itunes");
            if (running == -1)
            {
                return false;
            }
            int itunesMainCount = 0;
            int itunesModalCount = 0;

            WndSearcher.SearchForWindow("itunes", running, ref itunesMainCount);
            WndSearcher.SearchForWindow( "iTunesCustomModalDialog", running, ref itunesModalCount );
            if ((itunesModalCount > 1) || (itunesMainCount == 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Blocks until the message box is closed and returns its DialogResult; the Ignore button
        /// is shown unless the caller turns it off.
        /// </summary>
        public static DialogResult requestUser(Form parent, string title, string message, bool showIgnoreButton = true)
        {
            CustomMessageBox msgbox = new CustomMessageBox(message, title, showIgnoreButton);
            msgbox.StartPosition = FormStartPosition.CenterParent;
            return msgbox.ShowDialog(parent);
        }

        public static void event_OnCOMSTOP(ITCOMDisabledReason target)
        {
            lock (getSyncObject())
            {
                _status = COMSTatus.STOP;
            }
        }

        public static void event_OnCOMStart()
        {
            lock (getSyncObject())
            {
                _status = COMSTatus.READY;
            }
        }
              
        public static void event_OniTunesExit()
        {
            lock (getSyncObject())
            {
                _status = COMSTatus.EXIT;
            }
        }

        public static COMSTatus getStatus()
        {
            lock (getSyncObject())
            {
                return _status;
            }
        }

        public static void setStatus(COMSTatus status)
        {
            lock (getSyncObject())
            {
                _status = status;
            }
        }
        /// <summary>
        /// True only for READY or STOP; UNKNOWN and EXIT do not count as definite.
        /// </summary>
        public static bool isDefiniteStatus()
        {
            lock (getSyncObject())
            {
                return ((_status == COMSTatus.READY) || (_status == COMSTatus.STOP));
            }
        }
    }
}
