/*
 * Collects the tracks of the configured iTunes playlists through observer callbacks, then runs a
 * device sync as a BackgroundWorker DoWork handler. startSyncing passes itself to the playlist
 * scan. onPlaylistProcess selects the current playlist, and onTrackFound then sorts each track
 * into valid files, invalid sources, or shared-library tracks. After an optional cloud-track
 * warning, a new Synchronizer gets the collected lists by reference and runs, and the outcome goes
 * into e.Result as a SyncResultDetail. The lists are only emptied by reset, so they build up
 * across runs unless it is called between syncs.
 */
using ITunesInfo;
using System;
using System.Collections.Generic;
using iTunesLib;
using SyncTunesLib.Media;
using SyncTunesLib.Media.Exceptions;
using System.ComponentModel;
using System.Collections.ObjectModel;
using static ITunesInfo.ITunesBridge;
using static ConnectionForm;
using System.Windows.Forms;

namespace SyncTunesLib.SyncManagement
{
    public class SyncManager : TrackObserver
    {
        /// <summary>
        /// Set only when a MediaException of one of the four matched types is caught. Any other
        /// failure keeps UNKNOWN.
        /// </summary>
        public enum SyncFailReason
        {
            MEDIA_DISCONNECTED,
            MEDIA_CONNECT_FAIL,
            MEDIA_COMMUNICATION_ERROR,
            MEDIA_REFUSED,
    UNKNOWN
        }

        public enum SyncResult
        {
            SUCCESS, CANCELLED, FAILED
        }

        /// <summary>
        /// Starts as FAILED with cause UNKNOWN. warnings is filled only on success, and e only on
        /// cancellation or a caught MediaException.
        /// </summary>
        public class SyncResultDetail
        {
            public SyncResult result = SyncResult.FAILED;
            public SyncFailReason cause = SyncFailReason.UNKNOWN;
            public Exception e;
            public ReadOnlyCollection<string> warnings;
        }

        private ITunesBridge tunes;
        /// <summary>
        /// Unique valid tracks from all scanned playlists; the Contains check uses ITunesMediaFile
        /// equality.
        /// </summary>
        private List<ITunesMediaFile> mediaFiles = new List<ITunesMediaFile>();
        private List<ITunesPlaylist> playlists = new List<ITunesPlaylist>();
        private List<ITunesMediaFile> mediaFilesInvalid = new List<ITunesMediaFile>();
        private List<MediaFile> mediaFilesCloud = new List<MediaFile>();
        private BackgroundWorker bw;
        private Database db;
        private WifiTransfer mediaTransfer;
        private Synchronizer synchronizer;
        private ProgressReporter progressReporter;
        private Settings _settings;
        private FormMain form;
        private ServerConnectInfo serverInfo;
        /// <summary>
        /// The playlist chosen by the latest onPlaylistProcess call. onTrackFound adds file tracks
        /// to it, so it must be set before any file track arrives.
        /// </summary>
        private ITunesPlaylist currentPlaylistInProcess;

        public SyncManager(ITunesBridge tunes, Database dbase, Settings settings, WifiTransfer mediaTransfer, FormMain f)
        {
            this.tunes = tunes;
            this.db = dbase;
            this._settings = settings;
            this.mediaTransfer = mediaTransfer;
            this.form = f;
        }

        /// <summary>
        /// Empties every collected list. The progress reporter is kept and only reset, so later
        /// runs reuse it.
        /// </summary>
        public void reset()
        {
            mediaFiles.Clear();
            playlists.Clear();
            mediaFilesInvalid.Clear();
            mediaFilesCloud.Clear();

            if (progressReporter != null)
            {
                progressReporter.reset();
            }
        }

        public void updateSettings(Settings settings)
        {
            this._settings = settings;
        }

        /// <summary>
        /// Runs on the worker thread, and the sender must be the BackgroundWorker that raised
        /// DoWork.
        /// </summary>
        public void startSyncing(object sender, DoWorkEventArgs e)
        {
            this.bw = (BackgroundWorker)sender;

            // Passes this object as the observer. The callbacks below fill the lists that are read
            // straight after this call.
            this.tunes.scanPlayListsForTracks(_settings.PlaylistNames, this);

            SyncResultDetail details = new SyncResultDetail();
            DefaultUIMediator uiMediator = new DefaultUIMediator(form);
            // Shared-library tracks are only collected when ShowCloudWarning is on. If the user
            // declines the warning, the run ends as CANCELLED before anything is transferred.
            if (mediaFilesCloud.Count > 0)
            {
                if(!uiMediator.ShowCloudFiles(mediaFilesCloud))
                {
                    details.result = SyncResult.CANCELLED;
                    e.Result = details;
                    return;
                }
            }
            // Created only once, so the reporter stays tied to the worker of the first run.
            if (progressReporter == null)
            {
                progressReporter = new ProgressReporter(bw);
            }
            this.synchronizer = new Synchronizer(mediaTransfer, db, serverInfo, mediaFiles, mediaFilesInvalid, playlists, _settings.DeletePreviousSync, bw);

            synchronizer.addSyncListener(progressReporter);
            synchronizer.setUIMediator(uiMediator);

            try
            {
                // Synchronizer throws SyncCancelledExcep when the user declines a prompt or the
                // worker reports a pending cancellation.
                this.synchronizer.sync();
                details.result = SyncResult.SUCCESS;
                details.warnings = this.synchronizer.Warnings;
            }
            catch (Synchronizer.SyncCancelledExcep excep)
            {
                details.result = SyncResult.CANCELLED;
                details.e = excep;
            }
            catch (MediaException excep)
            {
                details.result = SyncResult.FAILED;
                details.e = excep;
                // These are exact type comparisons, so a subclass of these exceptions keeps cause
                // UNKNOWN. Each match also adds a short label under the "what" key of the
                // exception's Data.
                if(excep.GetType() == typeof(MediaCommunicationExcep))
                {
                    details.cause = SyncFailReason.MEDIA_COMMUNICATION_ERROR;
                    excep.Data["what"] = "Communication error";
                }

                if (excep.GetType() == typeof(MediaConnectExcep))
                {
                    details.cause = SyncFailReason.MEDIA_CONNECT_FAIL;
                    excep.Data["what"] = "Connection failure";
                }

                if (excep.GetType() == typeof(MediaDisconnectExcep))
                {
                    details.cause = SyncFailReason.MEDIA_DISCONNECTED;
                    excep.Data["what"] = "Disconnected";
                }

                if (excep.GetType() == typeof(MediaRefusedExcep))
                {
                    details.cause = SyncFailReason.MEDIA_REFUSED;
                    excep.Data["what"] = "Refused";
                }
            }

            // Exceptions that are neither caught type escape DoWork without setting e.Result.
            // BackgroundWorker then reports them through the Error of the completed event.
            e.Result = details;
        }

        /// <summary>
        /// IndexOf relies on ITunesPlaylist equality. A playlist seen again is therefore reused
        /// rather than added twice, and its members keep building up on the one stored object.
        /// </summary>
        public void onPlaylistProcess(iTunesLib.IITPlaylist iPlaylist)
        {
            ITunesPlaylist iPlaylist1 = new ITunesPlaylist(iPlaylist);

            int indexOfPlaylist = playlists.IndexOf(iPlaylist1);
            if (indexOfPlaylist == -1)
            {
                playlists.Add(iPlaylist1);
                currentPlaylistInProcess = iPlaylist1;
            }
            else
            {
                ITunesPlaylist playList = playlists[indexOfPlaylist];
                currentPlaylistInProcess = playList;
            }
        }

        public void onTrackFound(iTunesLib.IITTrack track)
        {
            // Only file and CD tracks can be synced. Shared-library tracks are only collected for
            // the warning, and tracks of any other kind are ignored.
            if (track.Kind == iTunesLib.ITTrackKind.ITTrackKindFile || track.Kind == iTunesLib.ITTrackKind.ITTrackKindCD)
            {
                IITFileOrCDTrack iTrack = (IITFileOrCDTrack)track;
                // The cap counts unique valid files. Once 100 is reached, later tracks are not
                // added to their playlists either, even tracks already in the list.
                if (Env.Instance.License == 0 && mediaFiles.Count >= 100)
                {
                    // free version users limited to 100 files
                    return;
                }

                if (!passesFilters(iTrack))
                {
                    return;
                }

                ITunesMediaFile mf = new ITunesMediaFile(iTrack);

                // Invalid sources go only to the separate list shown in the confirmation dialog,
                // without a duplicate check, and never join a playlist.
                if (mf.isValidSource())
                {
                    // PlayOrderIndex keeps the track's position in the playlist. A file in several
                    // playlists becomes a member of each, but is stored in mediaFiles only once.
                    currentPlaylistInProcess.addMember(iTrack.PlayOrderIndex, mf);

                    if (!mediaFiles.Contains(mf))
                    {
                        mediaFiles.Add(mf);
                    }
                }
                else
                {
                    mediaFilesInvalid.Add(mf);
                }
            }
            else if(track.Kind == iTunesLib.ITTrackKind.ITTrackKindSharedLibrary)
            {
                // When the warning is turned off, shared-library tracks are only logged.
                if(_settings.ShowCloudWarning)
                {
                    string artist = Utils.makeNonNullOrNonEmptyName(track.Artist);
                    string album = Utils.makeNonNullOrNonEmptyName(track.Album);
                    string name = Utils.makeNonNullOrNonEmptyName(track.Name);

                    MediaFile mf = new MediaFile(artist, album, name, MediaFile.SyncStatus.Unknown);
                    // Keeps the original track object with the placeholder entry shown in the
                    // warning.
                    mf.Tag = track;
                    if(!mediaFilesCloud.Contains(mf))
                    {
                        mediaFilesCloud.Add(mf);
                    }
                }

                Log.Message("SYNCMANAGER", String.Format("iCLoud track {0}/{1}/{2}", track.Artist, track.Album, track.Name));
            }
        }

        /// <summary>
        /// Podcasts and music use separate limits, and -1 disables a limit. Day age uses
        /// TimeSpan.Days, which counts whole days: with MaxPodcastDays 7, a podcast added 7.9 days
        /// ago gives 7 and passes, while one added 8 days ago fails.
        /// </summary>
        private bool passesFilters(IITFileOrCDTrack track)
        {
            if (track.Podcast)
            {
                if (_settings.MaxPodcastLength != -1 && track.Duration > _settings.MaxPodcastLength * 60)
                {
                    return false;
                }
                if (_settings.MaxPodcastSize != -1 && track.Size > _settings.MaxPodcastSize * 1024 * 1024)
                {
                    return false;
                }
                if (_settings.MaxPodcastDays != -1)
                {
                    if ((DateTime.Now - track.DateAdded).Days > _settings.MaxPodcastDays)
                    {
                        return false;
                    }
                }
                if (!_settings.SyncPlayedPodcast && track.PlayedCount > 0)
                {
                    return false;
                }
            }
            else
            {
                if (_settings.MaxMusicLength != -1 && track.Duration > _settings.MaxMusicLength * 60)
                {
                    return false;
                }
                if (_settings.MaxMusicSize != -1 && track.Size > _settings.MaxMusicSize * 1024 * 1024)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Must be called before startSyncing, because a new Synchronizer receives this value when
        /// it is built.
        /// </summary>
        public void setServerInfo(ServerConnectInfo serverInfo)
        {
            this.serverInfo = serverInfo;
        }
    }
}
