using System.Collections.Generic;
using ITunesInfo;
using SyncTunesLib.Media;

namespace SyncTunesLib.SyncManagement {
    /// <summary>
    /// caller implements UIMediator to provide ask consent from user to sync the given media files to the phone
    /// </summary>
    public interface UIMediator {
        /// <summary>
        /// called by the SyncManager to ask permission from the user 
        /// to sync after preparing it's plan based on phone media files
        /// </summary>
        /// <param name="AddRemoveUnChange">breakdown of all phone media files</param>
        /// <param name="invalidiTunesFiles">these invalid files are those that need work/improvements on
        /// in order to be considered for est processing. such as proper clean up</param>
        /// <returns>return false, if the user cancel's further sync action</returns>
        bool ConfirmSyncFromUser(List<MediaFile> AddRemoveUnChange, List<ITunesMediaFile> invalidiTunesFiles);
        /// <summary>
        /// Returns true if the user accepts the message.
        /// </summary>
        bool ConfirmMessage(string title, string message);
    }

    /// <summary>
    /// whoever is interested knowing about the progress of sync
    /// must implement this interface.
    /// </summary>
    public interface SyncListener {
        /// <summary>
        /// Total is the number of items the sync plan will process.
        /// </summary>
        void OnSyncStarting(long total);
        /// <summary>
        /// Reports files that were already on the phone before transfer began.
        /// </summary>
        void OnPreSynced(List<ITunesMediaFile> preSynced);
        void OnRedundantRemoved();
        void OnBeginSyncFile(ITunesMediaFile mf);
        void OnEndSyncFile(ITunesMediaFile mf);
        void OnSyncError(string error);
        void OnDone(string message);
    }
}
