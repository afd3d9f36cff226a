/*
 * Adapts SyncListener callbacks into BackgroundWorker.ReportProgress calls, each with a percentage
 * and a status message. OnSyncStarting records the total number of files. OnPreSynced and
 * OnEndSyncFile advance a running count, and the percentage is recomputed from it. reset clears
 * the counters between runs. ReportProgress throws InvalidOperationException unless the worker has
 * WorkerReportsProgress set.
 */
using System;
using System.Collections.Generic;
using ITunesInfo;
using System.ComponentModel;

namespace SyncTunesLib
{
    class ProgressReporter : SyncTunesLib.SyncManagement.SyncListener
    {
        private long _totalSync = 0;
        private long _currentSync = 0;
        private int _currentProgress = 0;
        private BackgroundWorker bw = null;

        public ProgressReporter(BackgroundWorker bw)
        {
            this.bw = bw;
        }

        public void reset()
        {
            _totalSync = 0;
            _currentSync = 0;
            _currentProgress = 0;
        }

        #region Synctunes Members

        /// <summary>
        /// Counts files that were already in sync all at once, and only after a total is known. For
        /// example, 50 of 200 gives 25%.
        /// </summary>
        public void OnPreSynced(List<ITunesMediaFile> preSynced)
        {
            if (_totalSync > 0)
            {
                _currentSync += preSynced.Count;
                _currentProgress = (int)(100.0f * ((float)_currentSync / (float)_totalSync));
                bw.ReportProgress(_currentProgress, string.Format(AppStrings.pr_x_file_already_sync, preSynced.Count));
            }
        }
        public void OnRedundantRemoved()
        {
            if (_totalSync > 0)
            {
                bw.ReportProgress(_currentProgress, AppStrings.pr_redundant_removed);
            }
        }

        public void OnBeginSyncFile(ITunesMediaFile mf)
        {
            string size = Utils.readableFileSize(mf.Size);
            bw.ReportProgress(_currentProgress, string.Format("{0}/{1}::Syncing: [{2}] {3}", _currentSync, _totalSync, size, mf.FileName));
        }

        public void OnEndSyncFile(ITunesMediaFile mf)
        {
            _currentSync++;
            // Adds one finished file and recomputes. For example, 51 of 200 gives 25, because the
            // cast truncates 25.5.
            _currentProgress = (int)(100.0f * ((float)_currentSync / (float)_totalSync));
            bw.ReportProgress(_currentProgress, string.Format("Done syncing: {0}", mf.FileName));
        }

        public void OnSyncStarting(long total)
        {
            this._totalSync = total;
            bw.ReportProgress(this._currentProgress, AppStrings.pr_computing);
        }

        /// <summary>
        /// Always reports 100%, whatever the counters hold.
        /// </summary>
        public void OnDone(string message)
        {
            bw.ReportProgress(100, message);
        }

        public void OnSyncError(string error)
        {
            bw.ReportProgress(this._currentProgress, error);
        }

        #endregion
    }
}
