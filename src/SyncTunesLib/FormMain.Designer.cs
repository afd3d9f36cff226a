using System;
using System.Windows.Forms;
using System.Drawing;
using SyncTunesLib;
using SyncTunesLib.Properties;
namespace SyncTunesLib {
	partial class FormMain {
		private System.ComponentModel.IContainer components;
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.btnSync = new System.Windows.Forms.Button();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnRefreshPlaylists = new System.Windows.Forms.Button();
            this.label_SelectionCount = new System.Windows.Forms.Label();
            this.label_Playlists = new System.Windows.Forms.Label();
            this.checkedListBox_Playlists = new System.Windows.Forms.CheckedListBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDown_MaxPodcastLength = new System.Windows.Forms.NumericUpDown();
            this.checkBox_DontCopyPodcastLength = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDown_MaxPodcastSize = new System.Windows.Forms.NumericUpDown();
            this.checkBox_DontCopyPodcastSize = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBox_DontCopyPodcastOlder = new System.Windows.Forms.CheckBox();
            this.checkBox_DontCopyPodcastPlayed = new System.Windows.Forms.CheckBox();
            this.numericUpDown_MaxPodcastDays = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDown_MaxMusicLength = new System.Windows.Forms.NumericUpDown();
            this.checkBox_DontCopyMusicLength = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown_MaxMusicSize = new System.Windows.Forms.NumericUpDown();
            this.checkBox_DontCopyMusicSize = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.richTextBox_SyncCount = new System.Windows.Forms.RichTextBox();
            this.btnClearCache = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.mediaFilesPanel = new SyncTunesLib.MediaFilesPanel();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.checkBox_CloudWarning = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.richTextBoxLogMesage = new System.Windows.Forms.RichTextBox();
            this.btnSendLog = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label_Progress = new System.Windows.Forms.Label();
            this.progressBar_TaskRemaining = new System.Windows.Forms.ProgressBar();
            this.labCaution = new System.Windows.Forms.Label();
            this.btnGetPro = new System.Windows.Forms.Button();
            this.btnConnection = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.label_previousMedia = new System.Windows.Forms.Label();
            this.comboBox_PreviousDelete = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxPodcastLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxPodcastSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxPodcastDays)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxMusicLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxMusicSize)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerDoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerRunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.workerProgressChanged);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnRefreshPlaylists);
            this.tabPage1.Controls.Add(this.label_SelectionCount);
            this.tabPage1.Controls.Add(this.label_Playlists);
            this.tabPage1.Controls.Add(this.checkedListBox_Playlists);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnRefreshPlaylists
            // 
            resources.ApplyResources(this.btnRefreshPlaylists, "btnRefreshPlaylists");
            this.btnRefreshPlaylists.Name = "btnRefreshPlaylists";
            this.btnRefreshPlaylists.UseVisualStyleBackColor = true;
            this.btnRefreshPlaylists.Click += new System.EventHandler(this.btn_RefreshPlaylists);
            // 
            // label_SelectionCount
            // 
            resources.ApplyResources(this.label_SelectionCount, "label_SelectionCount");
            this.label_SelectionCount.Name = "label_SelectionCount";
            // 
            // label_Playlists
            // 
            resources.ApplyResources(this.label_Playlists, "label_Playlists");
            this.label_Playlists.Name = "label_Playlists";
            // 
            // checkedListBox_Playlists
            // 
            resources.ApplyResources(this.checkedListBox_Playlists, "checkedListBox_Playlists");
            this.checkedListBox_Playlists.CheckOnClick = true;
            this.checkedListBox_Playlists.FormattingEnabled = true;
            this.checkedListBox_Playlists.Name = "checkedListBox_Playlists";
            this.checkedListBox_Playlists.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox_Playlists_ItemCheck);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.toolStrip1);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.numericUpDown_MaxPodcastLength);
            this.groupBox2.Controls.Add(this.checkBox_DontCopyPodcastLength);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.numericUpDown_MaxPodcastSize);
            this.groupBox2.Controls.Add(this.checkBox_DontCopyPodcastSize);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.checkBox_DontCopyPodcastOlder);
            this.groupBox2.Controls.Add(this.checkBox_DontCopyPodcastPlayed);
            this.groupBox2.Controls.Add(this.numericUpDown_MaxPodcastDays);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numericUpDown_MaxPodcastLength
            // 
            this.numericUpDown_MaxPodcastLength.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::SyncTunesLib.Properties.Settings.Default, "MaxPodcastLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.numericUpDown_MaxPodcastLength, "numericUpDown_MaxPodcastLength");
            this.numericUpDown_MaxPodcastLength.Name = "numericUpDown_MaxPodcastLength";
            this.numericUpDown_MaxPodcastLength.Value = global::SyncTunesLib.Properties.Settings.Default.MaxPodcastLength;
            // 
            // checkBox_DontCopyPodcastLength
            // 
            resources.ApplyResources(this.checkBox_DontCopyPodcastLength, "checkBox_DontCopyPodcastLength");
            this.checkBox_DontCopyPodcastLength.Checked = global::SyncTunesLib.Properties.Settings.Default.NoSyncMaxPodcastLength;
            this.checkBox_DontCopyPodcastLength.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::SyncTunesLib.Properties.Settings.Default, "NoSyncMaxPodcastLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_DontCopyPodcastLength.Name = "checkBox_DontCopyPodcastLength";
            this.checkBox_DontCopyPodcastLength.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // numericUpDown_MaxPodcastSize
            // 
            this.numericUpDown_MaxPodcastSize.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::SyncTunesLib.Properties.Settings.Default, "MaxPodcastSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.numericUpDown_MaxPodcastSize, "numericUpDown_MaxPodcastSize");
            this.numericUpDown_MaxPodcastSize.Name = "numericUpDown_MaxPodcastSize";
            this.numericUpDown_MaxPodcastSize.Value = global::SyncTunesLib.Properties.Settings.Default.MaxPodcastSize;
            // 
            // checkBox_DontCopyPodcastSize
            // 
            resources.ApplyResources(this.checkBox_DontCopyPodcastSize, "checkBox_DontCopyPodcastSize");
            this.checkBox_DontCopyPodcastSize.Checked = global::SyncTunesLib.Properties.Settings.Default.NoSyncMaxPodcatsSize;
            this.checkBox_DontCopyPodcastSize.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::SyncTunesLib.Properties.Settings.Default, "NoSyncMaxPodcatsSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_DontCopyPodcastSize.Name = "checkBox_DontCopyPodcastSize";
            this.checkBox_DontCopyPodcastSize.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // checkBox_DontCopyPodcastOlder
            // 
            resources.ApplyResources(this.checkBox_DontCopyPodcastOlder, "checkBox_DontCopyPodcastOlder");
            this.checkBox_DontCopyPodcastOlder.Checked = global::SyncTunesLib.Properties.Settings.Default.NoSyncMaxPodcastDays;
            this.checkBox_DontCopyPodcastOlder.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::SyncTunesLib.Properties.Settings.Default, "NoSyncMaxPodcastDays", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_DontCopyPodcastOlder.Name = "checkBox_DontCopyPodcastOlder";
            this.checkBox_DontCopyPodcastOlder.UseVisualStyleBackColor = true;
            // 
            // checkBox_DontCopyPodcastPlayed
            // 
            resources.ApplyResources(this.checkBox_DontCopyPodcastPlayed, "checkBox_DontCopyPodcastPlayed");
            this.checkBox_DontCopyPodcastPlayed.Checked = global::SyncTunesLib.Properties.Settings.Default.NoSyncPodcastPlayed;
            this.checkBox_DontCopyPodcastPlayed.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::SyncTunesLib.Properties.Settings.Default, "NoSyncPodcastPlayed", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_DontCopyPodcastPlayed.Name = "checkBox_DontCopyPodcastPlayed";
            this.checkBox_DontCopyPodcastPlayed.UseVisualStyleBackColor = true;
            // 
            // numericUpDown_MaxPodcastDays
            // 
            this.numericUpDown_MaxPodcastDays.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::SyncTunesLib.Properties.Settings.Default, "MaxPodcastDays", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.numericUpDown_MaxPodcastDays, "numericUpDown_MaxPodcastDays");
            this.numericUpDown_MaxPodcastDays.Name = "numericUpDown_MaxPodcastDays";
            this.numericUpDown_MaxPodcastDays.Value = global::SyncTunesLib.Properties.Settings.Default.MaxPodcastDays;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.numericUpDown_MaxMusicLength);
            this.groupBox1.Controls.Add(this.checkBox_DontCopyMusicLength);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numericUpDown_MaxMusicSize);
            this.groupBox1.Controls.Add(this.checkBox_DontCopyMusicSize);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numericUpDown_MaxMusicLength
            // 
            this.numericUpDown_MaxMusicLength.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::SyncTunesLib.Properties.Settings.Default, "MaxMusicLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.numericUpDown_MaxMusicLength, "numericUpDown_MaxMusicLength");
            this.numericUpDown_MaxMusicLength.Name = "numericUpDown_MaxMusicLength";
            this.numericUpDown_MaxMusicLength.Value = global::SyncTunesLib.Properties.Settings.Default.MaxMusicLength;
            // 
            // checkBox_DontCopyMusicLength
            // 
            resources.ApplyResources(this.checkBox_DontCopyMusicLength, "checkBox_DontCopyMusicLength");
            this.checkBox_DontCopyMusicLength.Checked = global::SyncTunesLib.Properties.Settings.Default.NoSyncMaxMusicLength;
            this.checkBox_DontCopyMusicLength.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::SyncTunesLib.Properties.Settings.Default, "NoSyncMaxMusicLength", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_DontCopyMusicLength.Name = "checkBox_DontCopyMusicLength";
            this.checkBox_DontCopyMusicLength.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numericUpDown_MaxMusicSize
            // 
            this.numericUpDown_MaxMusicSize.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::SyncTunesLib.Properties.Settings.Default, "MaxMusicSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.numericUpDown_MaxMusicSize, "numericUpDown_MaxMusicSize");
            this.numericUpDown_MaxMusicSize.Name = "numericUpDown_MaxMusicSize";
            this.numericUpDown_MaxMusicSize.Value = global::SyncTunesLib.Properties.Settings.Default.MaxMusicSize;
            // 
            // checkBox_DontCopyMusicSize
            // 
            resources.ApplyResources(this.checkBox_DontCopyMusicSize, "checkBox_DontCopyMusicSize");
            this.checkBox_DontCopyMusicSize.Checked = global::SyncTunesLib.Properties.Settings.Default.NoSyncMaxMusicSize;
            this.checkBox_DontCopyMusicSize.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::SyncTunesLib.Properties.Settings.Default, "NoSyncMaxMusicSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_DontCopyMusicSize.Name = "checkBox_DontCopyMusicSize";
            this.checkBox_DontCopyMusicSize.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.richTextBox_SyncCount);
            this.tabPage4.Controls.Add(this.btnClearCache);
            this.tabPage4.Controls.Add(this.label13);
            this.tabPage4.Controls.Add(this.mediaFilesPanel);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // richTextBox_SyncCount
            // 
            resources.ApplyResources(this.richTextBox_SyncCount, "richTextBox_SyncCount");
            this.richTextBox_SyncCount.BackColor = System.Drawing.SystemColors.Info;
            this.richTextBox_SyncCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox_SyncCount.Name = "richTextBox_SyncCount";
            // 
            // btnClearCache
            // 
            resources.ApplyResources(this.btnClearCache, "btnClearCache");
            this.btnClearCache.Image = global::SyncTunesLib.Properties.Resources.arrow_down_32;
            this.btnClearCache.Name = "btnClearCache";
            this.btnClearCache.UseVisualStyleBackColor = true;
            this.btnClearCache.Click += new System.EventHandler(this.btnClearCache_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // mediaFilesPanel
            // 
            resources.ApplyResources(this.mediaFilesPanel, "mediaFilesPanel");
            this.mediaFilesPanel.Name = "mediaFilesPanel";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.checkBox_CloudWarning);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // checkBox_CloudWarning
            // 
            resources.ApplyResources(this.checkBox_CloudWarning, "checkBox_CloudWarning");
            this.checkBox_CloudWarning.Checked = global::SyncTunesLib.Properties.Settings.Default.ShowCloudWarning;
            this.checkBox_CloudWarning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_CloudWarning.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::SyncTunesLib.Properties.Settings.Default, "ShowCloudWarning", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox_CloudWarning.Name = "checkBox_CloudWarning";
            this.checkBox_CloudWarning.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.textBoxEmail);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.richTextBoxLogMesage);
            this.tabPage3.Controls.Add(this.btnSendLog);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.linkLabel1);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxEmail
            // 
            resources.ApplyResources(this.textBoxEmail, "textBoxEmail");
            this.textBoxEmail.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxEmail.Name = "textBoxEmail";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // richTextBoxLogMesage
            // 
            resources.ApplyResources(this.richTextBoxLogMesage, "richTextBoxLogMesage");
            this.richTextBoxLogMesage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.richTextBoxLogMesage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxLogMesage.ForeColor = System.Drawing.Color.Black;
            this.richTextBoxLogMesage.Name = "richTextBoxLogMesage";
            // 
            // btnSendLog
            // 
            this.btnSendLog.Image = global::SyncTunesLib.Properties.Resources.dialog_ok_3;
            resources.ApplyResources(this.btnSendLog, "btnSendLog");
            this.btnSendLog.Name = "btnSendLog";
            this.btnSendLog.UseVisualStyleBackColor = true;
            this.btnSendLog.Click += new System.EventHandler(this.btnSendLog_Click);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label_Progress
            // 
            resources.ApplyResources(this.label_Progress, "label_Progress");
            this.label_Progress.Name = "label_Progress";
            // 
            // progressBar_TaskRemaining
            // 
            resources.ApplyResources(this.progressBar_TaskRemaining, "progressBar_TaskRemaining");
            this.progressBar_TaskRemaining.Name = "progressBar_TaskRemaining";
            this.progressBar_TaskRemaining.Step = 1;
            // 
            // labCaution
            // 
            resources.ApplyResources(this.labCaution, "labCaution");
            this.labCaution.Name = "labCaution";
            // 
            // btnGetPro
            // 
            resources.ApplyResources(this.btnGetPro, "btnGetPro");
            this.btnGetPro.Image = global::SyncTunesLib.Properties.Resources.object_unlocked_2;
            this.btnGetPro.Name = "btnGetPro";
            this.btnGetPro.UseVisualStyleBackColor = true;
            this.btnGetPro.Click += new System.EventHandler(this.btnGetPro_Click);
            // 
            // btnConnection
            // 
            resources.ApplyResources(this.btnConnection, "btnConnection");
            this.btnConnection.Image = global::SyncTunesLib.Properties.Resources.phone_32;
            this.btnConnection.Name = "btnConnection";
            this.btnConnection.UseVisualStyleBackColor = true;
            this.btnConnection.Click += new System.EventHandler(this.btnConnection_Click);
            // 
            // btnSync
            // 
            resources.ApplyResources(this.btnSync, "btnSync");
            this.btnSync.Name = "btnSync";
            this.btnSync.UseVisualStyleBackColor = true;
            this.btnSync.Click += new System.EventHandler(this.button_startSync_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            resources.ApplyResources(this.toolStripStatusLabel, "toolStripStatusLabel");
            this.toolStripStatusLabel.Spring = true;
            // 
            // label_previousMedia
            // 
            resources.ApplyResources(this.label_previousMedia, "label_previousMedia");
            this.label_previousMedia.Name = "label_previousMedia";
            // 
            // comboBox_PreviousDelete
            // 
            resources.ApplyResources(this.comboBox_PreviousDelete, "comboBox_PreviousDelete");
            this.comboBox_PreviousDelete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PreviousDelete.FormattingEnabled = true;
            this.comboBox_PreviousDelete.Items.AddRange(new object[] {
            resources.GetString("comboBox_PreviousDelete.Items"),
            resources.GetString("comboBox_PreviousDelete.Items1")});
            this.comboBox_PreviousDelete.Name = "comboBox_PreviousDelete";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Crimson;
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label6);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Name = "label16";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Name = "label6";
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.comboBox_PreviousDelete);
            this.Controls.Add(this.label_previousMedia);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.btnGetPro);
            this.Controls.Add(this.btnConnection);
            this.Controls.Add(this.labCaution);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSync);
            this.Controls.Add(this.label_Progress);
            this.Controls.Add(this.progressBar_TaskRemaining);
            this.Name = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.onFormClosing);
            this.Shown += new System.EventHandler(this.onShown);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxPodcastLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxPodcastSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxPodcastDays)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxMusicLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxMusicSize)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
