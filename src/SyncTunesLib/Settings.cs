/*
 * Holds one set of sync options: the playlists to sync, length, size and age limits for music and
 * podcasts, and three flags. Every value comes in through the single constructor and is exposed
 * read-only, with no checks or changes after construction.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace SyncTunesLib
{
    public class Settings
    {
        /// <summary>
        /// The list passed to the constructor is stored as is, not copied, so PlaylistNames returns
        /// that same instance and changes made to it elsewhere show up here.
        /// </summary>
        private List<String> playlists;
        /// <summary>
        /// These -1 and flag initializers never survive, since the only constructor assigns every
        /// field.
        /// </summary>
        private int _maxMusicLength = -1;
        private int _maxMusicSize = -1;
        private int _maxPodcastLength = -1;
        private int _maxPodcastSize = -1;
        private int _maxPodcastDays = -1; 
        private bool _syncPlayedPodcast = true;
        private bool _deletePreviousSync = false;
        private bool _showCloudWarning = true;

        /// <summary>
        /// Parameters share the field names, so the this. prefix is what makes each assignment
        /// reach the field rather than the parameter.
        /// </summary>
        public Settings( List<String> listsToSync, int _maxMusicLength, int _maxMusicSize ,
            int  _maxPodcastLength, int _maxPodcastSize , int _maxPodcastDays , 
            bool _syncPlayedPodcast, bool _deletePreviousSync, bool _showCloudWarning) 
        {
            this.playlists = listsToSync;
            this._maxMusicLength = _maxMusicLength;
            this._maxMusicSize = _maxMusicSize;
            this._maxPodcastLength = _maxPodcastLength;
            this._maxPodcastSize = _maxPodcastSize;
            this._maxPodcastDays = _maxPodcastDays;
            this._syncPlayedPodcast = _syncPlayedPodcast;
            this._deletePreviousSync = _deletePreviousSync;

            this._showCloudWarning = _showCloudWarning;
        }

        /// <summary>
        /// Builds a short log text: a blank line and a banner, the playlist names joined by commas,
        /// then the delete and cloud-warning flags; the limits are left out. For playlists A and B
        /// it gives a line reading "Playlists selected: A, B". A null list makes ToArray throw.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("\r\n===Settings====");
            sb.Append("Playlists selected: ");
            String playlistToSync = String.Join( ", ", playlists.ToArray());
            sb.AppendLine(playlistToSync);
            sb.Append("Deleteprevious:");sb.Append(this._deletePreviousSync);
            sb.Append(" showCloudWarning:");sb.Append(this._showCloudWarning);
            sb.AppendLine("");

            return sb.ToString();
        }
        public List<String> PlaylistNames { get { return this.playlists; } }
        public int MaxMusicLength { get { return this._maxMusicLength; } }
        public int MaxMusicSize { get { return this._maxMusicSize; } }
        public int MaxPodcastLength { get { return this._maxPodcastLength; } }
        public int MaxPodcastSize { get { return this._maxPodcastSize; } }
        public int MaxPodcastDays { get { return this._maxPodcastDays; } }
        public bool SyncPlayedPodcast { get { return this._syncPlayedPodcast; } }
        public bool DeletePreviousSync { get { return this._deletePreviousSync; } }
        public bool ShowCloudWarning { get { return this._showCloudWarning; } }
    }
}
