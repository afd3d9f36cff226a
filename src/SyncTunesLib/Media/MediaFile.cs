/*
 * Represents a media file on the phone, identified by artist, album and file name cleaned through
 * Utils.prepareForFileName at construction, plus a settable sync status and a caller-owned tag.
 * Equality and hashing use only the three cleaned names, so status and tag never affect matching.
 */
using System;

namespace SyncTunesLib.Media
{
    public class MediaFile {
        public enum SyncStatus {New = 0, Remove = 5, Synced = 10, Unknown = 15};
        protected object _tag;
        protected SyncStatus _status = SyncStatus.Synced;
        protected string _artist = "";
        protected string _album = "";
        protected string _filename = "";
        /// <summary>
        /// Cleaning happens here, so two files whose raw names clean to the same strings compare
        /// equal.
        /// </summary>
        public MediaFile(string artist, string album, string filename, SyncStatus status) {
            _artist = Utils.prepareForFileName(artist);
            _album = Utils.prepareForFileName(album);
            _filename = Utils.prepareForFileName(filename);
            _status = status;

        }

        public override bool Equals(object obj)   {
            if (obj == null) {
                return false;
            }
            // An exact type test: a subclass instance never equals a MediaFile, even with
            // identical names.
            if (obj.GetType() == typeof(MediaFile)) {
                MediaFile mf = obj as MediaFile;
                if (mf.Artist.Equals(_artist) && mf.Album.Equals(_album)
                    && mf._filename.Equals(_filename)) {
                    return true;
                }
            }
            return false;
        }
        // Built from the same fields as Equals, so equal files hash alike.
        public override int GetHashCode() {
            return (_artist + "/" + _album + "/" + _filename).GetHashCode();
        }
        public SyncStatus Status {
            get {
                return _status;
            }
            set {
                _status = value;
            }
        }
        public string Artist {
            get {
                return _artist;
            }
        }
        public string Album {
            get {
                return _album;
            }
        }
        public string FileName {
            get {
                return _filename;
            }
        }

        public object Tag {
            get {
                return _tag;
            }
            set {
                _tag = value;
            }
        }
    }
}
