/*
 * Connects to iTunes through its COM automation object, hooks its COM-disabled, COM-enabled and
 * quit events into ITunesStatusChecker, and probes the connection under the shared status lock to
 * record READY or STOP. If connecting throws, the user is shown a message chosen from the iTunes
 * process and install state: Abort kills the process, Yes rethrows, and Retry runs the loop again.
 * Once connected, playlist names and tracks are read only from sources that are not radio, iPod,
 * shared library, unknown or device. Matching playlists and their tracks are pushed to a
 * TrackObserver, each playlist announced before its tracks.
 */
using System;
using System.Collections.Generic;
using iTunesLib;
using System.Windows.Forms;
using SyncTunesLib;
using SyncTunesLib.Media;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ITunesInfo
{
    public class ITunesBridge
    {
        private static string TAG = "TunesInfo";

        /// <summary>
        /// Callbacks for scanPlayListsForTracks: onPlaylistProcess fires once per matching
        /// playlist, before that playlist's onTrackFound calls, so an implementer can tell which
        /// playlist the following tracks belong to.
        /// </summary>
        public interface TrackObserver 
        {
            void onPlaylistProcess(IITPlaylist playlist);
            void onTrackFound(IITTrack track);
        }

        /// <summary>
        /// COM handle set by Init and cleared by free. getPlayLists checks it for null, but
        /// scanPlayListsForTracks and getSourceCount use it unchecked, so they need a successful
        /// Init first.
        /// </summary>
        private iTunesAppClass app;
        private Form formParent;

        /// <summary>
        /// Returns true once the COM object is created, even when the probe afterwards failed and
        /// the status was set to STOP. Returns false when creation failed and the user closed the
        /// dialog with an answer other than Retry, Abort or Yes.
        /// </summary>
        public bool Init(Form f)
        {
            formParent = f;
            // Starts true so the loop runs once; the catch sets it false, and only a Retry answer
            // turns it back on.
            bool retry = true;
            while (retry)
            {
                try
                {
                    app = new iTunesAppClass();
                    app.OnCOMCallsDisabledEvent += ITunesStatusChecker.event_OnCOMSTOP;
                    app.OnCOMCallsEnabledEvent += ITunesStatusChecker.event_OnCOMStart;
                    app.OnQuittingEvent += ITunesStatusChecker.event_OniTunesExit;
                    object syncObj = ITunesStatusChecker.getSyncObject();

                    // Holding the shared lock keeps the probe and the status write from
                    // interleaving with the COM event handlers, which take the same lock.
                    lock (syncObj)
                    {
                        // ensure access to itunes
                        try
                        {
                            // A cheap COM call used as a liveness probe: if iTunes refuses COM
                            // calls it throws, and the status becomes STOP instead of READY.
                            getSourceCount();
                            ITunesStatusChecker.setStatus(ITunesStatusChecker.COMSTatus.READY);
                        }
                        catch (Exception ex)
                        {
                            ITunesStatusChecker.setStatus(ITunesStatusChecker.COMSTatus.STOP);
                            Log.Warning(TAG, "Itunes was not ready" +  " Setting COM status: STOP", ex.Message);
                        }
                    }

                }
                catch (Exception e)
                {
                    retry = false;
                    Log.Error(TAG, string.Format("Problem starting iTunes {0}",e.GetType()), e.Message);

                    // The message is chosen in this order: iTunes is running and looks modal;
                    // iTunes is running normally (the user is asked to close it); iTunes is not
                    // installed; a COM access-denied error (elevation needed); any other failure.
                    bool running = ITunesStatusChecker.isRunning();
                    bool installed = ITunesStatusChecker.isInstalled();
                    bool isModal = ITunesStatusChecker.isShowingModal();
                    string message = "";

                    if (running)
                    {
                        if (isModal)
                        {
                            message = string.Format("{0}\n\n{1}", AppStrings.problem_running_itunes, AppStrings.abort_retry_report);
                        }
                        else
                        {
                            message = string.Format("{0}\n\n{1}", "Please close iTunes and then press retry on the button below. Synctunes will automatically open iTunes", AppStrings.abort_retry_report );
                        }
                    }
                    else if (!installed)
                    {
                        message = string.Format("{0}\n\n{1}", AppStrings.problem_notinstalled_itunes, AppStrings.abort_retry_report);
                    }
                    else if (installed)
                    {
                        COMException comEx = (e as COMException);
                        if (comEx != null)
                        {
                            // this is a com exception, check the type
                            // Access denied is reported to the user as needing elevation.
                            if (comEx.ErrorCode == Constants.E_ACCESSDENIED)
                            {
                                message = string.Format("{0}\n\n{1}", AppStrings.problem_requires_elevation, AppStrings.abort_retry_report);
                            }
                            else
                            {
                                message = string.Format("{0}\n\n{1}", AppStrings.problem_installed_itunes, AppStrings.abort_retry_report);
                            }
                        }
                        else
                        {
                            message = string.Format("{0}\n\n{1}", AppStrings.problem_installed_itunes, AppStrings.abort_retry_report);
                        }
                    }

                    // No parent window is passed and the Ignore button is hidden.
                    DialogResult dr = ITunesStatusChecker.requestUser(null, AppStrings.problem, message, false);

                    // Abort ends the whole process at once.
                    if (dr == DialogResult.Abort)
                    {
                        Process p = Process.GetCurrentProcess();
                        p.Kill();
                    }

                    // Yes passes the failure on to the caller of Init.
                    if (dr == DialogResult.Yes)
                    {

                        throw e;
                    }

                    if (dr == DialogResult.Retry)
                    {
                        retry = true;
                    }

                    // Loops again only if the user chose Retry.
                    continue;               // try restart
                }
                return true;               // we are good to go we managed to start iTunes!
            }
            // Reached only after a failed attempt that the user did not retry.
            return false;
        }

        /// <summary>
        /// Returns null when Init never succeeded or after free. Names are collected per source, so
        /// a name present in two kept sources appears twice.
        /// </summary>
        public List<String> getPlayLists()
        {
            if (app == null)
            {
                Log.Error(TAG, "Can not get playlists", "app refernce is null");
                return null;
            }

            List<String> names = new List<string>();

            foreach (IITSource src in this.app.Sources)
            {
                // Skips radio, iPod, shared-library, unknown and device sources. The same test in
                // scanPlayListsForTracks keeps the offered names and the scanned playlists in
                // step.
                if ((src.Kind != ITSourceKind.ITSourceKindRadioTuner)  &&
                    (src.Kind != ITSourceKind.ITSourceKindIPod) &&
                    (src.Kind != ITSourceKind.ITSourceKindSharedLibrary) &&
                    (src.Kind != ITSourceKind.ITSourceKindUnknown) &&
                    (src.Kind != ITSourceKind.ITSourceKindDevice)       
                    )
                {
                    foreach (IITPlaylist playlist in src.Playlists)
                    {
                        names.Add(playlist.Name);
                    }
                }
            }

            return names;
        }

        /// <summary>
        /// Matching uses exact, case-sensitive name equality through List.Contains. A name shared
        /// by playlists in several sources matches each of them, and each one is reported followed
        /// by all of its tracks.
        /// </summary>
        public void scanPlayListsForTracks(List<string> playLists, ITunesBridge.TrackObserver observer)
        {
            foreach (IITSource src in this.app.Sources)
            {
                if ((src.Kind != ITSourceKind.ITSourceKindRadioTuner) &&
                    (src.Kind != ITSourceKind.ITSourceKindIPod) &&
                    (src.Kind != ITSourceKind.ITSourceKindSharedLibrary) &&
                    (src.Kind != ITSourceKind.ITSourceKindUnknown) &&
                    (src.Kind != ITSourceKind.ITSourceKindDevice)
                    )
                {
                    foreach (IITPlaylist playlist in src.Playlists)
                    {
                        // Prints every playlist of each kept source to the console, whether it
                        // matches or not.
                        System.Console.WriteLine(playlist.Name + "\t" + playlist.Kind);
                        if (playLists.Contains(playlist.Name))
                        {
                            observer.onPlaylistProcess(playlist);
                            foreach (IITTrack track in playlist.Tracks)
                            {
                                observer.onTrackFound(track);
                            }
                        }                       
                    }
                }
            }
        }

        /// <summary>
        /// After this, getPlayLists returns null, and the other COM calls need Init to run again.
        /// </summary>
        public void free()
        {
            app = null;
        }

        public int getSourceCount()
        {
            return this.app.Sources.Count;
        }
    }
}
