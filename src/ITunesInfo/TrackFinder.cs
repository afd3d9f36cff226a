/*
 * Collects iTunes media by acting as the observer for ITunesBridge.scanPlayListsForTracks.
 * FindiTunesMedia clears the previous results and runs the scan, so the getters return the last
 * scan's lists. Each playlist callback sets the current playlist, reusing one with the same name.
 * File and CD tracks then go through a license cap and the filters: valid files join the current
 * playlist and a de-duplicated file list, and invalid ones go to a separate list. Shared-library
 * tracks can become cloud placeholders. onTrackFound relies on a preceding onPlaylistProcess call.
 */
using System;
using System.Collections.Generic;
using SyncTunesLib;
using SyncTunesLib.Media;

namespace ITunesInfo
{
    public class TrackFinder : ITunesBridge.TrackObserver
    {
        private ITunesBridge itunesBridge;

        private List<ITunesMediaFile> mediaFiles = new List<ITunesMediaFile>();
        private List<ITunesPlaylist> playlists = new List<ITunesPlaylist>();
        private List<ITunesMediaFile> mediaFilesInvalid = new List<ITunesMediaFile>();
        private List<MediaFile> mediaFilesCloud = new List<MediaFile>();

        private ITrackFilter filter;
        private Settings _settings;

        /// <summary>
        /// Set by onPlaylistProcess and used unchecked in onTrackFound, so each playlist callback
        /// must come before its tracks.
        /// </summary>
        ITunesPlaylist currentPlaylistInProcess;

        public TrackFinder(ITunesBridge itunesBridge,ITrackFilter filter, Settings settings)
        {
            this.itunesBridge = itunesBridge;
            this.filter = filter;
            this._settings = settings;
        }
        
        private void ClearResults()
        {
            mediaFiles.Clear();
            playlists.Clear();
            currentPlaylistInProcess = null;
            mediaFilesInvalid.Clear();
            mediaFilesCloud.Clear();
        }

        /// <summary>
        /// Clears the previous results first. The getters return these same list instances, so
        /// lists already handed out are emptied by this call.
        /// </summary>
        public void FindiTunesMedia(List<String> playlistNames)
        {
            ClearResults();
            this.itunesBridge.scanPlayListsForTracks(playlistNames, this);
        }

        public List<ITunesMediaFile> GetiTunesMedia()
        {
            return mediaFiles;
        }

        public List<ITunesMediaFile> GetiTunesInvalidMedia()
        {
            return mediaFilesInvalid;
        }
        
        public List<ITunesPlaylist> GetiTunesPlaylists()
        {
            return playlists;
        }

        public List<MediaFile> GetMediaInCloud()
        {
            return mediaFilesCloud;
        }
       
        // Get notified when a playlist is being enumerated through looking for tracks
        public void onPlaylistProcess(iTunesLib.IITPlaylist iPlaylist)
        {
            // Playlists compare by name, so a playlist with a name already seen, for example in
            // another source, reuses the existing object and its members.
            ITunesPlaylist pl = new ITunesPlaylist(iPlaylist);
            int idx = this.playlists.IndexOf(pl);
            if (idx == -1)
            {
                this.playlists.Add(pl);
                this.currentPlaylistInProcess = pl;
            }
            else
            {
                ITunesPlaylist p = this.playlists[idx];
                this.currentPlaylistInProcess = p;
            }
        }


        // Get notified when a track is found in a playlist
        public void onTrackFound(iTunesLib.IITTrack track)
        {
            iTunesLib.ITTrackKind tk = track.Kind;

            if ((tk == iTunesLib.ITTrackKind.ITTrackKindFile) ||
                (tk == iTunesLib.ITTrackKind.ITTrackKindCD))
            {               

                iTunesLib.IITFileOrCDTrack FCtrack = (iTunesLib.IITFileOrCDTrack)track;
                // With License 0, once 100 distinct valid files are collected, every further file
                // or CD track is dropped, including invalid ones and their playlist membership.
                if ((Env.Instance.License == 0) && (mediaFiles.Count >= 100))
                {
                    return;
                }

                if (!passesFilters(FCtrack))
                {
                    return;
                }
                
                ITunesMediaFile mf = new ITunesMediaFile(FCtrack);
                if (mf.isValidSource())
                {
                    // PlayOrderIndex is the playlist key. A file already in mediaFiles is still
                    // added to this playlist, but it is not listed twice.
                    this.currentPlaylistInProcess.addMember(FCtrack.PlayOrderIndex, mf);
                    if (this.mediaFiles.Contains(mf) == false)
                    {
                        this.mediaFiles.Add(mf);
                    }
                }
                else
                {
                    // Not de-duplicated, so an invalid file that is in several playlists is listed
                    // once for each.
                    this.mediaFilesInvalid.Add(mf);
                }

            }

            else if (tk == iTunesLib.ITTrackKind.ITTrackKindSharedLibrary)
            {          
                // Cloud placeholders, with the COM track kept as Tag, are collected only when this
                // setting is on; the log line below is written either way. Duplicates are skipped
                // using MediaFile's own equality.
                if (_settings.ShowCloudWarning)
                {
                    string artist = Utils.makeNonNullOrNonEmptyName(track.Artist);
                    string album = Utils.makeNonNullOrNonEmptyName(track.Album);
                    string name = Utils.makeNonNullOrNonEmptyName(track.Name);
                    MediaFile mfile = new MediaFile(artist, album, name,MediaFile.SyncStatus.Unknown);
                    mfile.Tag = track;
                    if (!this.mediaFilesCloud.Contains(mfile))
                    {
                        this.mediaFilesCloud.Add(mfile);
                    }
                }
                Log.Message("SYNCMANAGER", string.Format("iCLoud track {0}/{1}/{2}", track.Artist, track.Album, track.Name ));
            }
        }


        /// <summary>
        /// A null filter passes everything. The checks stop at the first failure: podcasts are
        /// tested on duration, size, whole days since DateAdded and play count, and other tracks
        /// only on duration and size.
        /// </summary>
        private bool passesFilters(iTunesLib.IITFileOrCDTrack track)
        {
            if (filter != null)
            {
                if (track.Podcast)
                {                                      
                    if (!filter.PodCastPassesLength(track.Duration))
                    {
                        return false;
                    }
                    if (!filter.PodCastPassesSize(track.Size))
                    {
                        return false;
                    }
                    // Example: a podcast added 3 days and 20 hours ago gives t.Days of 3.
                    TimeSpan t = DateTime.Now - track.DateAdded;
                    if (!filter.PodCastPassesDays(t.Days))
                    {
                        return false;
                    }
                    if (!filter.PodCastPassesPlayCount(track.PlayedCount))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!filter.TrackPassesLength(track.Duration))
                    {
                        return false;
                    }
                    if(!filter.TrackPassesSize(track.Size))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
