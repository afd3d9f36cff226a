namespace SyncTunesLib
{
    partial class SyncConfirmForm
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
            this.labelSummary = new System.Windows.Forms.Label();
            this.listViewPlan = new System.Windows.Forms.ListView();
            this.columnAction = new System.Windows.Forms.ColumnHeader();
            this.columnArtist = new System.Windows.Forms.ColumnHeader();
            this.columnAlbum = new System.Windows.Forms.ColumnHeader();
            this.columnFile = new System.Windows.Forms.ColumnHeader();
            this.buttonSync = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSummary
            // 
            this.labelSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSummary.Location = new System.Drawing.Point(12, 12);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(616, 32);
            this.labelSummary.TabIndex = 0;
            // 
            // listViewPlan
            // 
            this.listViewPlan.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewPlan.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnAction,
            this.columnArtist,
            this.columnAlbum,
            this.columnFile});
            this.listViewPlan.FullRowSelect = true;
            this.listViewPlan.Location = new System.Drawing.Point(12, 48);
            this.listViewPlan.Name = "listViewPlan";
            this.listViewPlan.Size = new System.Drawing.Size(616, 340);
            this.listViewPlan.TabIndex = 1;
            this.listViewPlan.View = System.Windows.Forms.View.Details;
            // 
            // columnAction
            // 
            this.columnAction.Text = "Action";
            this.columnAction.Width = 140;
            // 
            // columnArtist
            // 
            this.columnArtist.Text = "Artist";
            this.columnArtist.Width = 130;
            // 
            // columnAlbum
            // 
            this.columnAlbum.Text = "Album";
            this.columnAlbum.Width = 130;
            // 
            // columnFile
            // 
            this.columnFile.Text = "File";
            this.columnFile.Width = 190;
            // 
            // buttonSync
            // 
            this.buttonSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSync.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonSync.Location = new System.Drawing.Point(472, 398);
            this.buttonSync.Name = "buttonSync";
            this.buttonSync.Size = new System.Drawing.Size(75, 25);
            this.buttonSync.TabIndex = 2;
            this.buttonSync.Text = "Sync";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonCancel.Location = new System.Drawing.Point(553, 398);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            // 
            // SyncConfirmForm
            // 
            this.AcceptButton = this.buttonSync;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(640, 435);
            this.Controls.Add(this.labelSummary);
            this.Controls.Add(this.listViewPlan);
            this.Controls.Add(this.buttonSync);
            this.Controls.Add(this.buttonCancel);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "SyncConfirmForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Confirm sync";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelSummary;
        private System.Windows.Forms.ListView listViewPlan;
        private System.Windows.Forms.ColumnHeader columnAction;
        private System.Windows.Forms.ColumnHeader columnArtist;
        private System.Windows.Forms.ColumnHeader columnAlbum;
        private System.Windows.Forms.ColumnHeader columnFile;
        private System.Windows.Forms.Button buttonSync;
        private System.Windows.Forms.Button buttonCancel;
    }
}
