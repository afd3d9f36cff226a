/*
 * Runs the main window that copies checked iTunes playlists to a connected Android device. The
 * constructor opens the database, waits until iTunes reports READY and fills the playlist box.
 * When the form is first shown, the connection dialog either sets serverInfo and enables the sync
 * controls or leaves them disabled. The sync button packs the filter controls into a Settings
 * object and starts the BackgroundWorker, whose DoWork runs SyncManager.startSyncing; progress and
 * the final SyncResultDetail come back on the UI thread. readyToClose is cleared before the worker
 * starts and set again in its finally block, and CleanUp waits on it before freeing the iTunes
 * bridge.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using SyncTunesLib.SyncManagement;
using SyncTunesLib.Media;
using System.Collections.Generic;
using System.Reflection;
using SyncTunesLib.Properties;
using Microsoft.Win32;
using ITunesInfo;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms.VisualStyles;

namespace SyncTunesLib {
	public partial class FormMain : System.Windows.Forms.Form {
        /// <summary>
        /// Starts true because no worker is running yet. button_startSync_Click sets it false just
        /// before RunWorkerAsync, and only workerDoWork's finally block sets it true again.
        /// </summary>
        private bool readyToClose = true;
        /// <summary>
        /// Re-entrancy guard for checkedListBox_Playlists_ItemCheck. It is raised while that
        /// handler calls SetItemChecked on other rows, so the ItemCheck events those calls fire
        /// return at once.
        /// </summary>
        private bool bIgnorecalls;
        /// <summary>
        /// Component tag passed to Log.Error when sending the log fails.
        /// </summary>
        private string COMPONENT = "MAIN_FORM";
        private ITunesBridge itunesBridge = new ITunesBridge();
        /// <summary>
        /// One transfer object is shared by every ConnectionForm and by the SyncManager, so both
        /// act on the same connection.
        /// </summary>
        private WifiTransfer mediaTransferBridge = new WifiTransfer();
		/// <summary>
		/// Stays null until the connection dialog returns OK. RefreshSyncedMediaTab and
		/// btnClearCache_Click return early while it is null.
		/// </summary>
		private ConnectionForm.ServerConnectInfo serverInfo = null;
        private Button btnSync;
        private BackgroundWorker backgroundWorker;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label label_Progress;
        private ProgressBar progressBar_TaskRemaining;
        private TabPage tabPage3;
        private GroupBox groupBox1;
        private NumericUpDown numericUpDown_MaxMusicSize;
        private CheckBox checkBox_DontCopyMusicSize;
        private Label label4;
        private Label label7;
        private NumericUpDown numericUpDown_MaxMusicLength;
        private CheckBox checkBox_DontCopyMusicLength;
        private CheckBox checkBox_DontCopyPodcastPlayed;
        private Label label8;
        private NumericUpDown numericUpDown_MaxPodcastDays;
        private CheckBox checkBox_DontCopyPodcastOlder;
        private GroupBox groupBox2;
        private Label label9;
        private NumericUpDown numericUpDown_MaxPodcastLength;
        private CheckBox checkBox_DontCopyPodcastLength;
        private Label label10;
        private NumericUpDown numericUpDown_MaxPodcastSize;
        private CheckBox checkBox_DontCopyPodcastSize;
        private CheckedListBox checkedListBox_Playlists;
        private Label label_Playlists;
        private Label label12;
        private Label label11;
		private Label label5;
		private TabPage tabPage4;
        private MediaFilesPanel mediaFilesPanel;
        private Label label13;
        private Label label14;
        private LinkLabel linkLabel1;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private Label label15;
        private Label labCaution;
        private Button btnConnection;
        private Button btnGetPro;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel toolStripStatusLabel;
        private Button btnSendLog;
        private Button btnClearCache;
        private Label label1;
        private RichTextBox richTextBoxLogMesage;
        private Label label3;
        private TextBox textBoxEmail;
        private RichTextBox richTextBox_SyncCount;
        private Label label_previousMedia;
        private ComboBox comboBox_PreviousDelete;
        private TabPage tabPage5;
        private CheckBox checkBox_CloudWarning;
        private Label label_SelectionCount;
        private Button btnRefreshPlaylists;
        private Panel panel1;
        private Label label16;
        private Label label6;
        private Label label17;
        /// <summary>
        /// Sets the check box and the stored ShowCloudWarning setting: the box's binding passes no
        /// value on while the Settings tab has never been shown.
        /// </summary>
        public void setPreferenceCloudWarning(bool show) {
            checkBox_CloudWarning.Checked = show;
            Properties.Settings.Default.ShowCloudWarning = show;
        }

        private Database db = null;
        /// <summary>
        /// Created lazily on the first sync, then reset and given fresh settings and server info
        /// before each later run.
        /// </summary>
        private SyncManager syncManager = null;

        /// <summary>
        /// Kills the process at once after CleanUp. The dialogs' Abort choice uses it, so no
        /// further code in the caller runs.
        /// </summary>
        private void Abort() {
            CleanUp();
            Process.GetCurrentProcess().Kill();
        }
        /// <summary>
        /// Asks a busy worker to cancel and then polls readyToClose once a second, so the call
        /// blocks the calling thread until startSyncing has returned. Only after that is the iTunes
        /// bridge freed and the references dropped.
        /// </summary>
        private void CleanUp() {
            if (backgroundWorker.IsBusy) {
                backgroundWorker.CancelAsync();
            }
            while (!readyToClose) {
                System.Threading.Thread.Sleep(1000);
            }
            itunesBridge.free();
            itunesBridge = null;
            syncManager = null;
            db = null;
        }
	
        public FormMain() {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            SetToolTips();
            // Appends the assembly version to the title that InitializeComponent loaded from
            // resources.
            Text = Text + " Version (" + Env.Instance.AssemblyVersion + ")";
            // Makes the whole label text one link. linkLabel1_LinkClicked opens whatever LinkData
            // this stores.
            linkLabel1.Links.Add(0, linkLabel1.Text.Length, "http://www.syncapp.example/");
            db = new Database(String.Format("Data Source={0}", Env.Instance.DatabaseFile));

            // If the updater dialog returns Yes, Close is called and construction stops here, so
            // iTunes is never initialised and no playlists are loaded.
            UpdaterForm updater = new UpdaterForm();
            updater.StartPosition = FormStartPosition.CenterParent;
            if (updater.ShowDialog() == DialogResult.Yes) {
                this.Close();
                return;
            }
            // Repeats while iTunes reports a modal box open. Ignore leaves the loop and Abort ends
            // the process. Yes throws, so that answer surfaces as an error. Any other answer
            // checks again.
            while (ITunesStatusChecker.isShowingModal()) {
                string message = string.Format("{0}\n\n{1}", AppStrings.itunes_close_messagebox, AppStrings.abort_retry_report);
                DialogResult userDecision = ITunesStatusChecker.requestUser(this, AppStrings.problem, message, true/*showAbort*/);
                if (userDecision == DialogResult.Ignore)
                    break;
                if (userDecision == DialogResult.Abort)
                    Abort();
                if (userDecision == DialogResult.Yes)
                    throw new Exception("User thinks that iTunes was not showing any message box and the program was falsely complaining about it");
            }
            itunesBridge.Init(this);
            bool success = false;
            // The status read and the COM calls in populateITunePlaylists share the checker's lock
            // object, so both see the same state.
            lock (ITunesStatusChecker.getSyncObject()) {
                switch (ITunesStatusChecker.getStatus()) {
                    case ITunesStatusChecker.COMSTatus.READY:
                        populateITunePlaylists();
                        success = true;
                        break;
                    case ITunesStatusChecker.COMSTatus.STOP:
                        break;
                }
            }
            // A status other than READY ends up here. The loop exits on Ignore or once the status
            // turns READY, and Abort kills the process. Playlists are then loaded under the lock
            // even when the user chose Ignore.
            if (!success) {
                while (true) {
                    DialogResult userDecision = ITunesStatusChecker.requestUser(null, AppStrings.problem, AppStrings.itunes_close_messagebox, true/*showabort*/);
                    if (userDecision == DialogResult.Ignore)
                        break;
                    if (userDecision == DialogResult.Abort)
                        Abort();
                    if (ITunesStatusChecker.getStatus() == ITunesStatusChecker.COMSTatus.READY)
                        break;
                }
                lock (ITunesStatusChecker.getSyncObject()) {
                    populateITunePlaylists();
                }
            }
            // Must run after the list is filled, because selectPlaylist matches only the names
            // already present.
            selectLastSyncLists();
            // At this point serverInfo is still null, so the call returns -1 without touching the
            // panel.
            RefreshSyncedMediaTab();
        }
        private void SetToolTips() {
            // Balloon tips stay visible up to 10000 ms, and ShowAlways lets them appear even when
            // the form is not active.
            ToolTip toolTip1 = new ToolTip();
            toolTip1.AutoPopDelay = 10000;
            toolTip1.ShowAlways = true;
            toolTip1.IsBalloon = true;
            toolTip1.UseAnimation = true;
            toolTip1.SetToolTip(this.btnGetPro, "To Sync unlimited playlists, unlimited file transferes and unlock filtering, install full version on android.\n" + "Synctunes desktop will automatically unlock the full features when you get paid app on the tablet/mobile");
            toolTip1.SetToolTip(this.btnConnection, "Enter IP address and port shown on your synctunes android\n" + "Synctunes Android service should be running before sync");
            toolTip1.SetToolTip(this.checkedListBox_Playlists, "Select all playlists you want to synchronize with android\n" + "Free version will only let you choose limited playlists\n" + "If you are using a paid version on your android you can choose any number of playlists");
            toolTip1.SetToolTip(this.btnClearCache, "Generally you should never clear cache, because it is to prevent files already sent to your phone/tablet.\n" + "If however you have manually removed music from your tablet/mobile, then you use this feature.\n" + "After clear cache your next sync will re-transfer all the content you want to sync");
            toolTip1.SetToolTip(this.btnRefreshPlaylists, "Show new playlists from iTunes");
            string text = "To remove music from unchecked playlists that already exists on your Android device, select 'Delete from Android";
            toolTip1.SetToolTip(this.label_previousMedia, text);
            toolTip1.SetToolTip(this.comboBox_PreviousDelete, text);
        }

        /// <summary>
        /// Rebuilds the synced-files panel from the database rows for the connected device, passing
        /// -1 as the second argument. It returns the number of rows, for example 12 rows returns
        /// 12, or -1 when no device is connected. workerRunWorkerCompleted tests this value against
        /// 0.
        /// </summary>
        private long RefreshSyncedMediaTab() {
            if (serverInfo == null)
                return -1;
            List<MediaFile> deviceSongList = new List<MediaFile>();
            foreach (var r in db.GetMediaRecords(serverInfo.DeviceId, -1)) {
                MediaFile mediaFile = new MediaFile(r.artist, r.album, r.filename, MediaFile.SyncStatus.Synced);
                deviceSongList.Add(mediaFile);
            }
            mediaFilesPanel.AddMediaRows(deviceSongList);

            richTextBox_SyncCount.Text = "";
            string clientHostName = serverInfo.Name;
            string message = string.Format("{0} files already synchronized with {1} at \nLocation {2}", deviceSongList.Count, clientHostName, serverInfo.SyncLocation);
            richTextBox_SyncCount.Text = message;
            return deviceSongList.Count;
        }

        /// <summary>
        /// Highlight last played play lists.
        /// </summary>
        private void selectLastSyncLists() {
            StringCollection sc =
            Properties.Settings.Default.PlayLists;
            if (sc == null) return;
            foreach (String playlist in sc) {
                selectPlaylist(playlist);
            }
        }

        /// <summary>
        /// Checks every row whose text equals the name, so duplicate names all get checked. A name
        /// not in the list changes nothing. Each SetItemChecked raises ItemCheck, which updates the
        /// selection count label.
        /// </summary>
        private void selectPlaylist(string playlist) {
            for (int i = 0; i < checkedListBox_Playlists.Items.Count; i++) {
                var item = checkedListBox_Playlists.Items[i];
                if (playlist.Equals(item.ToString())) {
                    checkedListBox_Playlists.SetItemChecked(i, true);
                }
            }
        }
        private void addItunesPlaylist(string strPlayList) {
            checkedListBox_Playlists.Items.Add(strPlayList);
        }
        private void clearItunesPlaylists() {
            checkedListBox_Playlists.Items.Clear();
        }
        private void populateITunePlaylists() {
            // Items are appended and not replaced, so callers clear the box first when refreshing,
            // as btn_RefreshPlaylists does.
            List<String> iTunesPlayLists = itunesBridge.getPlayLists();
            foreach(String s in iTunesPlayLists) {
                addItunesPlaylist(s);
            }
        }
        /// <summary>
        /// Returns the checked names in list order, each name once. For example checked rows "A",
        /// "B", "A" give ["A", "B"]. No checks give an empty list.
        /// </summary>
        private List<String> getListsToSync() {
            List<String> listsToSync = new List<String>();
            foreach (var listItem in checkedListBox_Playlists.CheckedItems) {
                var item = listItem.ToString();
                if (listsToSync.Contains(item)) {
                    continue;
                }
                listsToSync.Add(item);
            }
            return listsToSync;
        }
		void button_startSync_Click(object sender, EventArgs e) {
            // The same button both starts and cancels. While the worker is busy, a click only
            // requests cancellation, and the label changes back in workerRunWorkerCompleted.
            if (backgroundWorker.IsBusy) {
                backgroundWorker.CancelAsync();
                setStatusMessage("Cancelling please wait..");
                return;
            }
            // With nothing checked, a sync still goes ahead only if deleting previously synced
            // media is chosen and the user confirms with OK. Otherwise the click ends here.
            if (getListsToSync().Count == 0) {
                if (getSettings().DeletePreviousSync) {
                    if (DialogResult.Cancel == MessageBox.Show(this, "You have not checkmarked any playlist to sync. However you have selected to delete previously synced media. This will remove in all previously transferred files from android", "Warning", MessageBoxButtons.OKCancel)) {
                        return;
                    }
                }
                else {
                    MessageBox.Show(this, "You have not checkmarked any playlist shown in Synctunes, no files will sync. Please check some playlists and then sync", "No playlist checkmarked");
                    return;
                }
            }
            // If iTunes is no longer running, the form closes instead of syncing. onFormClosing
            // then saves the settings and runs CleanUp.
            if (!ITunesStatusChecker.isRunning()) {
                MessageBox.Show("iTunes not running. Synctunes desktop will exit");
                this.Close();
                return;
            }
            // Unlike the constructor's loops, Ignore does not leave this loop. Only a READY
            // status, Abort, or Yes (which throws) ends it.
            while (ITunesStatusChecker.getStatus() != ITunesStatusChecker.COMSTatus.READY) {
                string message = string.Format("{0}\n\n{1}", AppStrings.itunes_close_messagebox, AppStrings.abort_retry_report);
                DialogResult userDecision = ITunesStatusChecker.requestUser(this, AppStrings.problem, message, false/*hideAbort*/);
                if (userDecision == DialogResult.Abort)
                    Abort();
                if (userDecision == DialogResult.Yes)
                    throw new Exception("User thinks that iTunes was not showing any message box and the program was falsely complaining about it");
            }
			if (syncManager == null) {
                syncManager = new SyncManager(itunesBridge, db, getSettings(), mediaTransferBridge,this);
            }
            // These controls stay disabled for the whole run and are enabled again in
            // workerRunWorkerCompleted.
            btnConnection.Enabled = false;
            btnClearCache.Enabled = false;
            btnRefreshPlaylists.Enabled = false;
            comboBox_PreviousDelete.Enabled = false;
            Log.Clear();
            mediaFilesPanel.Visible = false;
            // Settings and server info are pushed after reset and before the worker starts, so a
            // reused SyncManager runs with the current filters and device.
            syncManager.reset();
            syncManager.updateSettings(getSettings());
            syncManager.setServerInfo(serverInfo);
            // Must be cleared before RunWorkerAsync, so that a close during the run makes CleanUp
            // wait for the worker.
            this.readyToClose = false;
            setStatusMessage("Scanning files to sync please wait...");
            backgroundWorker.RunWorkerAsync(false);
			btnSync.Text = AppStrings.cancel;
            labCaution.Text = AppStrings.dont_close_iTunes;
            // The checked lists are saved here so that selectLastSyncLists restores them at the
            // next start.
            StringCollection lastSyncedLists = new StringCollection();
            lastSyncedLists.AddRange(getListsToSync().ToArray());
            Properties.Settings.Default.PlayLists = lastSyncedLists;
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Builds a Settings snapshot from the controls. A limit stays -1 when its box is
        /// unchecked. For example, a checked music-size box with 50 gives maxMusicSize 50, and an
        /// unchecked one gives -1.
        /// </summary>
        private Settings getSettings() {   
            int maxMusicSize = -1;
            int maxMusicLength = -1;
            int maxPodSize = -1;
            int maxPodLength = -1;
            int maxPodDays = -1;
            bool dontCopyPlayedPodcast = true;
            bool oldMusic = false;
            bool showCloudWarning = true;
            if (checkBox_DontCopyMusicSize.Checked) {
                maxMusicSize = (int)numericUpDown_MaxMusicSize.Value ;
            }
            if (checkBox_DontCopyMusicLength.Checked) {
                maxMusicLength = (int)numericUpDown_MaxMusicLength.Value;
            }
            if (checkBox_DontCopyPodcastLength.Checked) {
                maxPodLength = (int)numericUpDown_MaxPodcastLength.Value;
            }
            if (checkBox_DontCopyPodcastSize.Checked) {
                maxPodSize = (int)numericUpDown_MaxPodcastSize.Value;
            }
            if (checkBox_DontCopyPodcastOlder.Checked) {
                maxPodDays = (int)numericUpDown_MaxPodcastDays.Value;
            }
            // The played-podcast flag is the inverse of its check box: checked gives false and
            // unchecked keeps true.
            if (checkBox_DontCopyPodcastPlayed.Checked) {
                dontCopyPlayedPodcast = false;
            }
            // Index 0 gives false and any other index gives true. onShown sets index 0 before any
            // sync can run.
            if (comboBox_PreviousDelete.SelectedIndex == 0) {
                oldMusic = false;
            }
            else {
                oldMusic = true;
            }
            showCloudWarning = checkBox_CloudWarning.Checked;
			return new Settings(getListsToSync(), maxMusicLength, maxMusicSize, maxPodLength, maxPodSize, maxPodDays, dontCopyPlayedPodcast,oldMusic,showCloudWarning);
		}
		/// <summary>
		/// Runs on the worker thread. The finally block sets readyToClose even when startSyncing
		/// throws, so CleanUp never waits forever on a failed run.
		/// </summary>
		void workerDoWork(object sender, DoWorkEventArgs e) {
            try {
                syncManager.startSyncing(sender,e);
            }
            finally {
                readyToClose = true;
            }
        }

		private void setStatusMessage(string message) {
            label_Progress.Text = message;
        }
		/// <summary>
		/// The ProgressBar throws if the value is outside its Minimum to Maximum range. Reported
		/// percentages therefore have to stay within that range.
		/// </summary>
		private void setProgressPercent(int percent) {
            progressBar_TaskRemaining.Value = percent;
        }

        /// <summary>
        /// Runs on the UI thread. UserState is cast to string, so every progress report needs a
        /// string or null as its state.
        /// </summary>
        void workerProgressChanged(object sender, ProgressChangedEventArgs e) {
            setProgressPercent(e.ProgressPercentage);
            string message = (string)e.UserState;
            setStatusMessage(message);            
        }

        /// <summary>
        /// A worker exception is rethrown here on the UI thread, wrapped as the inner exception,
        /// before any control is enabled again.
        /// </summary>
        void workerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Error != null) {
                throw new Exception("Sync thread raised this exception", e.Error);
            }
            btnSync.Text = AppStrings.button_sync;
            labCaution.Text = "";
            var tracksOnDevice = RefreshSyncedMediaTab();
            btnConnection.Enabled = true;
            btnClearCache.Enabled = true;
            btnRefreshPlaylists.Enabled = true;
            comboBox_PreviousDelete.Enabled = true;
            mediaFilesPanel.Visible = true;
            // A null Result skips all result messages, and only the controls are restored.
            if (e.Result != null) {
                SyncManager.SyncResultDetail syncResult = (SyncManager.SyncResultDetail) e.Result;
                if (SyncManager.SyncResult.SUCCESS == syncResult.result) {
                    string dir = serverInfo.SyncLocation;
                    string message2 = "";
                    // The player hint is added only when the device count is positive. With no
                    // device the count is -1 and the hint is left out.
                    if (tracksOnDevice > 0) {
                        message2 = "Please use your built-in music/video player in android tablet/phone to play your music/videos";
                    }
                    MessageBox.Show(String.Format("Your files have been successfully synced. {0}\nYour sync location in android: {1}\n{2} files currently on your android device", message2, dir,tracksOnDevice), "Success", MessageBoxButtons.OK);
                }
                else if (syncResult.result == SyncManager.SyncResult.CANCELLED) {
                    setStatusMessage("Cancelled..");
                    setProgressPercent(100);
                }
                else if (syncResult.result == SyncManager.SyncResult.FAILED) {
                    string message = syncResult.e.Message;
                    // The dialog title is read from the exception's Data under the key "what", so
                    // each failure reported here must carry that entry.
                    string title = syncResult.e.Data["what"].ToString();
                    if (syncResult.cause == SyncManager.SyncFailReason.MEDIA_REFUSED
                        && syncResult.e.Message == "lowspace") {
                        message = "Android has refused to take more files because it has no more disk space to store media. Please create some disk space on android.";
                    }
                    MessageBox.Show(this, message, title);
                    setStatusMessage("Failed: " + message);
                    setProgressPercent(100);
                    var cause = syncResult.cause;
                    // Connection failures and unknown causes reopen the connection dialog, letting
                    // the user fix the address before the next sync.
                    if( cause == SyncManager.SyncFailReason.MEDIA_CONNECT_FAIL
                        || cause == SyncManager.SyncFailReason.UNKNOWN) {
                        showConnectionSettings();
                        
                    }
                }
            }
        }

		/// <summary>
		/// Settings are saved before CleanUp, which may block while a running sync finishes.
		/// </summary>
		void onFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            Properties.Settings.Default.Save();
            CleanUp();
        }

        void checkedListBox_Playlists_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e) {
            if (bIgnorecalls)
                return;
            bIgnorecalls = true;
            // With License 0 every other row is unchecked, leaving at most one playlist checked.
            // showConnectionSettings sets License to 1 after a successful connect, which lifts
            // this limit.
            if (Env.Instance.License == 0) { // free version can't select multiple playlists
                for (int i = 0; i < checkedListBox_Playlists.Items.Count; i++) {
                    if (i != e.Index)
                        checkedListBox_Playlists.SetItemChecked(i, false);
                }
            }
            bIgnorecalls = false;
            int selectionCount = 0;

            // ItemCheck fires before the change is applied, so CheckedItems does not yet include
            // it. With two rows checked, checking a third shows 3. With License 0 the other rows
            // were just unchecked, so checking shows 0 + 1 = 1.
            if (e.NewValue == CheckState.Checked) {
                selectionCount = checkedListBox_Playlists.CheckedItems.Count + 1;
            }
            else {
                selectionCount = checkedListBox_Playlists.CheckedItems.Count - 1;
            }
            string s = String.Format("{0} Playlists selected", selectionCount);
            label_SelectionCount.Text = s;
        }

        void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Process.Start(e.Link.LinkData.ToString());
        }
        private void showConnectionSettings() {
            
            // The dialog is seeded with the saved host and port and shares mediaTransferBridge.
            // The status text reads unavailable while the dialog is open.
            ConnectionForm connectForm = new ConnectionForm(Properties.Settings.Default.HostName,Properties.Settings.Default.Port,
                "Enter IP address and port of your android tablet/mobile. IP/port is shown on SyncTunes android app",
                mediaTransferBridge);
            connectForm.StartPosition = FormStartPosition.CenterParent;
            toolStripStatusLabel.Text = "Connection : unavailable";
            // On OK the device info is kept, the saved host and port are updated, the sync
            // controls are enabled and License is set to 1. Any other result disables the sync
            // controls.
            if (connectForm.ShowDialog(this) == DialogResult.OK) {
                serverInfo = connectForm.ServerInfo;
                RefreshSyncedMediaTab();
                toolStripStatusLabel.Text = string.Format("Connection : Device: {0}/{1} ", serverInfo.Name, serverInfo.SyncLocation);
                Properties.Settings.Default.HostName = serverInfo.Host;
                Properties.Settings.Default.Port = serverInfo.Port;
                Properties.Settings.Default.Save();
                btnGetPro.Visible = false;
                enableSyncControls(true);
                toolStrip1.Visible = false;
                Env.Instance.License = 1;
            }
            else {
                enableSyncControls(false);
                toolStripStatusLabel.Text = "Connection : not connected";
            }
        }

        void onShown(object sender, EventArgs e) {
            // Selects the first delete option before the dialog, so getSettings never sees an
            // empty selection.
            comboBox_PreviousDelete.SelectedIndex = 0;
            showConnectionSettings();
        }
        /// <summary>
        /// Also switches the filter check boxes through enableFilterControls. The numeric boxes
        /// themselves stay enabled.
        /// </summary>
        private void enableSyncControls(bool enable) {
            checkedListBox_Playlists.Enabled = enable;
            btnSync.Enabled = enable;
            btnGetPro.Enabled = enable;
            btnClearCache.Enabled = enable;
            comboBox_PreviousDelete.Enabled = enable;
            btnRefreshPlaylists.Enabled = enable;
            enableFilterControls(enable);
        }

        void enableFilterControls(bool enable) {
            checkBox_DontCopyPodcastSize.Enabled = enable;
            checkBox_DontCopyPodcastPlayed.Enabled = enable;
            checkBox_DontCopyPodcastOlder.Enabled = enable;
            checkBox_DontCopyPodcastLength.Enabled = enable;
            checkBox_DontCopyMusicSize.Enabled = enable;
            checkBox_DontCopyMusicLength.Enabled = enable;
        }



        void btnConnection_Click(object sender, EventArgs e) {
            showConnectionSettings();
        }

        /// <summary>
        /// Any exception from opening the store page is caught and dropped without a message.
        /// </summary>
        void btnGetPro_Click(object sender, EventArgs e) {
            try {
                string myurl = "https://play.google.com/store/apps/details?id=net.example.syncwirelesspro";
                Process.Start(myurl);
            }
            catch {
            }
        }

        /// <summary>
        /// Captures the output of "netsh wlan show all" and uploads it with the environment text,
        /// current settings, collected logs, and the e-mail and message the user typed.
        /// </summary>
        void btnSendLog_Click(object sender, EventArgs e) {
            string wifiInfo = "";
            try {
                using Process p = new Process() {
                    StartInfo = new ProcessStartInfo() {
                        FileName = "netsh",
                        Arguments = "wlan show all",
                        UseShellExecute = false,
                        RedirectStandardOutput = true
                    }
                };
                p.Start();
                // Output is read to the end before WaitForExit. Waiting first could stall once the
                // redirected output buffer fills.
                wifiInfo = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Program.uploadForm(Env.Instance.EnvironmentString + this.getSettings().ToString(), wifiInfo, "",
                    Log.Logs, textBoxEmail.Text, richTextBoxLogMesage.Text);
            }
            catch (Exception err) {
                // On failure the exception message replaces the captured output and is written to
                // the log. The user is shown nothing.
                if (err.Message != null)
                    wifiInfo = err.Message;
                Log.Error(COMPONENT, wifiInfo, "failing to send log");
            }
        }


        /// <summary>
        /// Does nothing without a connected device. After a Yes answer it deletes that device's
        /// rows from the files and arts tables, then refreshes the panel, which then shows zero
        /// synced files.
        /// </summary>
        void btnClearCache_Click(object sender, EventArgs e) {
            if (serverInfo == null)
                return;
            if (DialogResult.Yes == MessageBox.Show("Clear cache will cause the synctunes to forget the items it synced earlier\n" +
                "It will re-tranfer all the content to phone again in your next sync. Are you sure you want to do it ?", "", MessageBoxButtons.YesNo)) {
                // A null id becomes an empty string, and single quotes are doubled so the id stays
                // inside the quoted SQL literal.
                string deviceId = (Convert.ToString(serverInfo.DeviceId) ?? "").Replace("'", "''");
                db.ExecuteNonQuery(string.Format("delete from files where deviceid='{0}'", deviceId));
                db.ExecuteNonQuery(string.Format("delete from arts where deviceid='{0}'", deviceId));
                RefreshSyncedMediaTab();
            }
        }

        void btn_RefreshPlaylists(object sender, EventArgs e) {
            // The checked names are read before the box is cleared, because clearing loses the
            // check marks.
            List<String> lstLists = getListsToSync();
            clearItunesPlaylists();
            populateITunePlaylists();
            // Checks are restored by name, and names missing from the new iTunes list are dropped.
            // With License 0 each re-check unchecks the others, so only the last name stays
            // checked. The same holds for selectLastSyncLists.
            foreach(var playList in lstLists) {
                selectPlaylist(playList);
            }
        }
	}
}
