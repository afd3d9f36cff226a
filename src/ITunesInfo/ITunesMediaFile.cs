/*
 * Wraps one iTunes file or CD track as a MediaFile and copies its size, location, artist, album,
 * file name and playlist names when it is built. The relative target path is
 * artist/album/filename, built after artist and album pass through Utils.prepareForFileName.
 * Equality compares only that path. The COM track is kept so its artwork can be exported later.
 * isValidSource combines a file check made at construction with a nonzero size.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

using SyncTunesLib.Media;
using SyncTunesLib;

namespace ITunesInfo
{
    public class ITunesMediaFile : MediaFile
    {       
        private string location = "";
        private string targetdir = "";
        private string targetfile = "";
        private long _size;
        private iTunesLib.IITFileOrCDTrack track;
        private bool bValidSource = true;
        private List<string> playlists = new List<string>();

        public override string ToString()
        {
            return Artist + "/" + Album + "/" + FileName;
        }

        private static string COMPONENT = "ITunesMediaFile";

        /// <summary>
        /// Artist prefers Artist, then AlbumArtist, and album uses Album. Any value that is null or
        /// empty keeps whatever the base constructor set.
        /// </summary>
        public ITunesMediaFile(iTunesLib.IITFileOrCDTrack track) : base("unknown", "unknown", "",MediaFile.SyncStatus.Unknown)
        {
            this._size = track.Size;
            this.track = track;
            if ((track.Artist != null) && (track.Artist.Length > 0))
            {
                this._artist = track.Artist;
            }
            else if ((track.AlbumArtist != null) && (track.AlbumArtist.Length > 0))
            {
                this._artist = track.AlbumArtist;
            }
            if ((track.Album != null) && (track.Album.Length > 0 ))
            {
                this._album = track.Album;
            }
            // Cleaned only after the fallback has been chosen, so a fallback value is also made
            // safe for a file name.
            this._album = Utils.prepareForFileName(this._album);
            this._artist = Utils.prepareForFileName(this._artist);
            this.location = track.Location;
            this._filename = System.IO.Path.GetFileName(track.Location);
            // Example: artist A, album B and location C:\Music\x.mp3 give targetfile A/B/x.mp3,
            // joined with forward slashes.
            this.targetdir = string.Format("{0}/{1}", this._artist, this._album);
            this.targetfile = string.Format("{0}/{1}", this.targetdir, this._filename);
            // An invalid location is only logged and the object is still built. TrackFinder uses
            // isValidSource to sort it into its invalid list.
            this.bValidSource = Utils.validFile(track.Location);
            if (!this.bValidSource)
            {
                Log.Message(COMPONENT, string.Format( "Invalid itunes file {0}/{1}/{2}", track.Artist,track.Album,track.Location ));
            }
            foreach (iTunesLib.IITPlaylist pl in track.Playlists)
            {
                this.playlists.Add(pl.Name);
            } 

        }

        /// <summary>
        /// Only JPEG artwork is written, and each one goes to the same exportPath. The result
        /// reflects the last JPEG tried, and it is false when the track has no JPEG artwork.
        /// </summary>
        public bool saveArt(string exportPath)
        {
            bool saved = false;
            // get the pictures
            foreach (iTunesLib.IITArtwork iart in this.track.Artwork)
            {
                if (iart.Format == iTunesLib.ITArtworkFormat.ITArtworkFormatJPEG)
                {
                    try
                    {
                        iart.SaveArtworkToFile(exportPath);
                        saved = true;
                    }
                    catch
                    {
                        saved = false;
                    }
                }                
            }

            return saved;
        }

        public long Size
        {
            get { return this._size; }
        }
        /// <summary>
        /// Returns the relative target path, not the track title.
        /// </summary>
        public string Name 
        {
            get { return this.targetfile; }
        }
        public List<string> getPlayLists()
        {
            return this.playlists;
        }

        /// <summary>
        /// Equal only for the exact same runtime type and the same TargetFile, so two tracks with
        /// the same artist, album and file name compare equal.
        /// </summary>
        public override bool Equals(object ob)
        {
            if (ob != null && ob.GetType() == this.GetType())
            {
                ITunesMediaFile other = (ITunesMediaFile)ob;
                if (!other.TargetFile.Equals(this.TargetFile))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Zero-size tracks fail, as do files that Utils.validFile rejected.
        /// </summary>
        public bool isValidSource()
        {
            return (this.bValidSource && this._size > 0);
        }

        public string Location
        {
            get { return this.location; }
        }

        public string TargetFile
        {
            get { return this.targetfile; }
        }
    }
}
