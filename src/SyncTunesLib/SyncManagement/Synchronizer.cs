#define USE_PROTOCOL2_0
using ITunesInfo;
using SyncTunesLib.Media;
using SyncTunesLib.Media.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using static ConnectionForm;

namespace SyncTunesLib.SyncManagement
{
    class Synchronizer
    {
        private Database db;
        private List<ITunesPlaylist> playlists;
        private List<ITunesMediaFile> mediaFiles;
        private List<ITunesMediaFile> mediaFilesInvalid;
        private List<String> warnings = new List<string> ();

        public System.Collections.ObjectModel.ReadOnlyCollection<string> Warnings { get { return warnings.AsReadOnly(); } }

        private SyncListener listener;
        private UIMediator mediator;
        private bool deletePreviousSync = true;
        private BackgroundWorker backWorker;
        private Boolean _cancelPending;
        private WifiTransfer mediaTransferInt;
        private static String TAG = "SYNCFILES";
        private WifiSyncServerVersion serverInfo;

        private Dictionary<string, int> artTransferred = new Dictionary<string, int>();


        public bool CancelPending { get => _cancelPending; set => _cancelPending = value; }

        public Synchronizer(WifiTransfer mediaTransfer, Database db, ServerConnectInfo serverInfo, List<ITunesMediaFile> mediaFiles, List<ITunesMediaFile> mediaFilesInvalid, List<ITunesPlaylist> playlists, bool deletePreviousSync, BackgroundWorker worker)
        {
            this.mediaTransferInt = mediaTransfer;
            this.mediaFiles = mediaFiles;
            this.mediaFilesInvalid = mediaFilesInvalid;
            this.db = db;
            this.playlists = playlists;
            this.backWorker = worker;
            this.deletePreviousSync = deletePreviousSync;
        }

        public class SyncCancelledExcep : Exception
        {
            public SyncCancelledExcep():base("user cancelled")
            {
            }
        }

        public void sync()
        {
            artTransferred.Clear();

            List<MediaFile> AddRemoveUnChange = new List<MediaFile>();

            try
            {
                mediaTransferInt.init();
                serverInfo = mediaTransferInt.getServerVersionInfo();
                mediaTransferInt.free();

                Boolean firstSync = false;
                List<Database.DeviceRecord> deviceRecords = db.GetDeviceRecords(serverInfo.deviceId);
                if (deviceRecords.Count > 0)
                {
                    Log.Message(TAG, String.Format("{0} device records found for {1}", deviceRecords.Count, serverInfo.deviceId));
                    string prevLocation = deviceRecords[0].syncLocation;
                    if (!prevLocation.Equals(serverInfo.synclocation))
                    {
                        string message = String.Format("Synctunes detected that your current sync location is {0} previously it was {1}\nThe music will now sync to this new location and you've to manually remove the music from your previous location on tablet/android.\nDo you want to continue and sync to this new location ?", serverInfo.synclocation, prevLocation);

                        if (mediator.ConfirmMessage("Have you changed sync location ?", message))
                        {
                            db.DeleteMediaRecords(serverInfo.deviceId, -1, null, null, null);
                            db.DeleteArtRecords(serverInfo.deviceId, null, null);
                            db.DeleteDeviceRecord(serverInfo.deviceId);
                            firstSync = true;
                        }
                        else
                        {
                            throw new SyncCancelledExcep();
                        }
                    }
                }
                else
                {
                    firstSync = true;
                }

                if(firstSync)
                {
                    db.InsertDeviceRecord(this.serverInfo.deviceId, this.serverInfo.devicename, this.serverInfo.versionName , this.serverInfo.synclocation, this.serverInfo.extra);
                }

                Log.Message(TAG, "Sync started");

                if (backWorker.CancellationPending)
                {
                    throw new SyncCancelledExcep();
                }

                Log.Message(TAG, "Going to update db records..");

                db.UpdateMediaRecordStatus(serverInfo.deviceId, (int)MediaRecordStatuses.NEW, null, null, null);
                db.UpdateArtRecordStatus(serverInfo.deviceId, (int)ArtRecordStatuses.NEW, null, null);
                foreach (ITunesMediaFile mf in mediaFiles)
                {
                    int modRows = db.UpdateMediaRecordStatus(serverInfo.deviceId, (int)MediaRecordStatuses.SYNCED, mf.Artist, mf.Album, mf.FileName);
                    if (modRows > 0)
                    {
                        mf.Status = MediaFile.SyncStatus.Synced;
                        AddRemoveUnChange.Add(mf);
                    }
                    else
                    {
                        mf.Status = MediaFile.SyncStatus.New;
                        AddRemoveUnChange.Add(mf);
                    }
                }

                listener.OnSyncStarting(mediaFiles.Count);

                if (backWorker.CancellationPending)
                {
                    throw new SyncCancelledExcep();
                }

                if (deletePreviousSync)
                {
                    Log.Message(TAG, "Collecting redundant files from db");
                    //add remove files
                    List<Database.MediaFileRecord> removedMediaRecords = db.GetMediaRecords(serverInfo.deviceId, (int)MediaRecordStatuses.NEW);
                    foreach (Database.MediaFileRecord d in removedMediaRecords)
                    {
                        AddRemoveUnChange.Add(new MediaFile(d.artist, d.album, d.filename, MediaFile.SyncStatus.Remove));
                    }
                }
                if (!mediator.ConfirmSyncFromUser(AddRemoveUnChange, mediaFilesInvalid))
                {
                    throw new SyncCancelledExcep();
                }

                mediaTransferInt.init();

                if (deletePreviousSync)
                {
                    Log.Message(TAG, "Deleting previously synced media records from android");

                    foreach (MediaFile mf in AddRemoveUnChange)
                    {
                        if (mf.Status == MediaFile.SyncStatus.Remove)
                        {
                            try
                            {
                                Log.Message(TAG, string.Format("Deleting media file {0}", mf.FileName));

                                this.mediaTransferInt.delete(mf.Artist, mf.Album, mf.FileName);
                            }
                            catch (Exception e)
                            {
                                Log.Error(TAG, "Problem deleting file", e.Message);
                                // Its record is kept, so the next sync tries the delete again.
                                db.UpdateMediaRecordStatus(serverInfo.deviceId, (int)MediaRecordStatuses.SYNCED, mf.Artist, mf.Album, mf.FileName);
                            }
                        }
                    }

                    Log.Message(TAG, "Deleting redundant records from db");
                    db.DeleteMediaRecords(serverInfo.deviceId, (int)MediaRecordStatuses.NEW, null, null, null);

                    List<Database.ArtRecord> redundantArtRecords = db.GetRedundantArtRecords(serverInfo.deviceId);
                    foreach (Database.ArtRecord redundantArtRecord in redundantArtRecords)
                    {
                        Log.Message(TAG, string.Format("Deleting art file {0}/{1}/AlbumArt.jpg", redundantArtRecord.artist, redundantArtRecord.album));
                        this.mediaTransferInt.delete(redundantArtRecord.artist, redundantArtRecord.album, "AlbumArt.jpg");
                        db.DeleteArtRecords(serverInfo.deviceId, redundantArtRecord.artist, redundantArtRecord.album);
                    }

                    listener.OnRedundantRemoved();
                }

                if (backWorker.CancellationPending)
                {
                    throw new SyncCancelledExcep();
                }

#if USE_PROTOCOL2_0
                Boolean is_protocol_2_0_or_greater = serverInfo.CompareProtocolVersionTo("2.0") >= 0;
#endif
                foreach (ITunesMediaFile mf in mediaFiles)
                {
                    listener.OnBeginSyncFile(mf);

                    if (mf.Status != MediaFile.SyncStatus.Synced)
                    {
                        try
                        {
                            Log.Message(TAG, string.Format("Copying new media file from {0} to {1}", mf.Location, mf.ToString()));

                            this.mediaTransferInt.syncMedia(mf.Location, mf.Artist, mf.Album, mf.FileName, mf.getPlayLists(), null);
                            db.insertMediaRecord(serverInfo.deviceId, mf.Artist, mf.Album, mf.FileName, mf.TargetFile, (int)MediaRecordStatuses.NEW);

                            mf.Status = MediaFile.SyncStatus.Synced;
                        }
                        catch (UnauthorizedAccessException e)
                        {
                            Log.Error(TAG,"Exception copying file", e.Message);
                            string error = String.Format(AppStrings.problem_copying_media_from_source_dest_reason, mf.Location, mf.TargetFile, e.Message);
                            warnings.Add(error);
                            listener.OnSyncError(error);
                            continue;
                        }
                    }
#if USE_PROTOCOL2_0
                    else if(is_protocol_2_0_or_greater)
                    {
                        bool checkSize = true;
                        MediaRefreshStatus status = this.mediaTransferInt.checkAndRefreshExistingMedia(mf.Location, mf.Artist, mf.Album, mf.FileName, checkSize, mf.getPlayLists());

                        if (status == MediaRefreshStatus.DoesNotExist || status == MediaRefreshStatus.SizeMismatched)
                        {
                            this.mediaTransferInt.syncMedia(mf.Location, mf.Artist, mf.Album, mf.FileName, mf.getPlayLists(), null);
                        }
                    }
#endif
                    listener.OnEndSyncFile(mf);

                    syncArt(mf);

                    if (backWorker.CancellationPending)
                    {
                        throw new SyncCancelledExcep();
                    }
                }

                PlaylistsManager playlistsMan = new PlaylistsManager(this.playlists, Env.Instance.DataFolder);

                Log.Message(TAG, "Writing playlists..");

                playlistsMan.RemoveExistingPlaylists();
                playlistsMan.writeInPlayLists();

                if (deletePreviousSync)
                {
                    this.mediaTransferInt.removePlaylists();
                }

                foreach (String playList in playlistsMan.GetFullPlaylistNames())
                {
                    if (File.Exists(playList))
                    {
                        this.mediaTransferInt.syncPlaylist(playList, Path.GetFileName(playList), null);
                    }
                }

                playlistsMan.free();

                if (this.warnings.Count != 0)
                {
                    listener.OnDone(AppStrings.Finished);
                }
                else
                {    
                    listener.OnDone(AppStrings.successfully_finished);
                }

                this.mediaTransferInt.done();
                free();
            }
            catch (SyncCancelledExcep e)
            {
                Log.Error(TAG,"SyncCancelled", e.Message);
                free();
                throw e;
            }
            catch (MediaException e)
            {
                Log.Error(TAG, "MediaException", e.Message);
                free();
                throw e;
            }
            catch
            {
                free();
                throw;
            }
        }

        private void syncArt(ITunesMediaFile mf)
        {
            String deviceId = serverInfo.deviceId;
            string key = mf.Artist + "/" + mf.Album;
            bool shouldTransfer = false;
            if (!artTransferred.ContainsKey(key))
            {
                shouldTransfer = true;
            }
            else
            {
                int numFilesTransRemaining = artTransferred[key];
                artTransferred[key] = numFilesTransRemaining + 1;

            }
            if (shouldTransfer)
            {
                long artRecordsCount = db.CountArtRecords(deviceId, mf.Artist, mf.Album);

                string fileName = "AlbumArt.jpg";
                string location = Path.Combine(Env.Instance.DataFolder, fileName);

                if(this.ExportArt(mf, location))
                {
                    mediaTransferInt.syncArt(location, mf.Artist, mf.Album, fileName, null);
                    artTransferred.Add(key, 1);
                    File.Delete(location);

                    if (artRecordsCount == 0)
                    {
                        db.insertArtRecord(deviceId, mf.Artist, mf.Album, 0);
                    }
                }
            }

        }

        private Boolean ExportArt(ITunesMediaFile mf, String location)
        {
            try
            {
                if (mf.saveArt(location))
                {
                    if (File.Exists(location))
                    {
                        return true;
                    }
                    else
                    {
                        Log.Error(TAG, String.Format("apparently exported art does not exist here:{0}", location), "");
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException excep)
            {
                Log.Error(TAG, "Problem saving art", excep.Message);
            }

            return false;
        }

        private void free()
        {
            // free connection to media transfer
            this.mediaTransferInt.free();
        }

        public void addSyncListener(SyncListener listener)
        { this.listener = listener; }

        public void setUIMediator(UIMediator mediator)
        { this.mediator = mediator; }
    }
}
