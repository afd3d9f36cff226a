/*
 * Event data that carries the single MediaFile given to the constructor.
 */
using System;
using SyncTunesLib.Media;

namespace SyncTunesLib
{
    public class MediaFilePlayEventArg:EventArgs
    {
        private readonly MediaFile mf;

        public MediaFilePlayEventArg(MediaFile mf)
        {
            this.mf = mf;
        }

        /// <summary>
        /// Returns the stored file; it is null if null was passed in.
        /// </summary>
        public MediaFile GetFile
        {
            get { return this.mf; }
        }
    }
}
