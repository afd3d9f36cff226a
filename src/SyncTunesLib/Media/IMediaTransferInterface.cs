/*
 * Defines the transfer operations shared by serial and WiFi links: connect with init, push media
 * files, album art and playlists, delete files or all playlists, ask whether a file already exists
 * and optionally refresh it, then finish with done and release with free. Progress is reported
 * through TransferProgress as a friendly name and a percentage.
 */
using System.Collections.Generic;

namespace SyncTunesLib.Media {
    /// <summary>
    /// common interface to Serial and Wifi transfers.
    /// </summary>
    public interface IMediaTransfer {
        void init();
        void syncMedia(string source, string artist, string album, string mediaFileName, List<string> playListNames, TransferProgress deleg);
        void syncArt(string source, string artist, string album, string artFileName, TransferProgress deleg);
        void delete(string artist, string album, string filename);
        void removePlaylists();
        void syncPlaylist(string source, string playlistName, TransferProgress deleg);
        void done();
        void free();
        MediaRefreshStatus checkAndRefreshExistingMedia(string source, string artist, string album, string mediaFileName, bool doRefresh, List<string> playListNames);
        
    }

    public enum MediaRefreshStatus { Refreshed, Exists, SizeMismatched, DoesNotExist, Unknown };

    public delegate void TransferProgress(string friendlyname, int percent);
}
