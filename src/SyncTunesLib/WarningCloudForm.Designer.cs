namespace SyncTunesLib
{
    partial class WarningCloudForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelInfo = new System.Windows.Forms.Label();
            this.listViewTracks = new System.Windows.Forms.ListView();
            this.columnArtist = new System.Windows.Forms.ColumnHeader();
            this.columnAlbum = new System.Windows.Forms.ColumnHeader();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.checkBoxDontShow = new System.Windows.Forms.CheckBox();
            this.buttonContinue = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(536, 44);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "These tracks are stored only in the cloud and are not on this computer, so they can't be copied to the device. " +
    "Download them in iTunes first, or continue to sync without them.";
            // 
            // listViewTracks
            // 
            this.listViewTracks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewTracks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnArtist,
            this.columnAlbum,
            this.columnName});
            this.listViewTracks.FullRowSelect = true;
            this.listViewTracks.Location = new System.Drawing.Point(12, 60);
            this.listViewTracks.Name = "listViewTracks";
            this.listViewTracks.Size = new System.Drawing.Size(536, 260);
            this.listViewTracks.TabIndex = 1;
            this.listViewTracks.View = System.Windows.Forms.View.Details;
            // 
            // columnArtist
            // 
            this.columnArtist.Text = "Artist";
            this.columnArtist.Width = 160;
            // 
            // columnAlbum
            // 
            this.columnAlbum.Text = "Album";
            this.columnAlbum.Width = 160;
            // 
            // columnName
            // 
            this.columnName.Text = "Name";
            this.columnName.Width = 190;
            // 
            // checkBoxDontShow
            // 
            this.checkBoxDontShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxDontShow.AutoSize = true;
            this.checkBoxDontShow.Location = new System.Drawing.Point(12, 334);
            this.checkBoxDontShow.Name = "checkBoxDontShow";
            this.checkBoxDontShow.TabIndex = 2;
            this.checkBoxDontShow.Text = "Don't show this warning again";
            // 
            // buttonContinue
            // 
            this.buttonContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonContinue.Location = new System.Drawing.Point(392, 330);
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.Size = new System.Drawing.Size(75, 25);
            this.buttonContinue.TabIndex = 3;
            this.buttonContinue.Text = "Continue";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(473, 330);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            // 
            // WarningCloudForm
            // 
            this.AcceptButton = this.buttonContinue;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(560, 367);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.listViewTracks);
            this.Controls.Add(this.checkBoxDontShow);
            this.Controls.Add(this.buttonContinue);
            this.Controls.Add(this.buttonCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(460, 300);
            this.Name = "WarningCloudForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tracks in the cloud";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.ListView listViewTracks;
        private System.Windows.Forms.ColumnHeader columnArtist;
        private System.Windows.Forms.ColumnHeader columnAlbum;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.CheckBox checkBoxDontShow;
        private System.Windows.Forms.Button buttonContinue;
        private System.Windows.Forms.Button buttonCancel;
    }
}
