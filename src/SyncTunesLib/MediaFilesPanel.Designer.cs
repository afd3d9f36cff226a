namespace SyncTunesLib
{
    partial class MediaFilesPanel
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
            this.listViewMedia = new System.Windows.Forms.ListView();
            this.columnArtist = new System.Windows.Forms.ColumnHeader();
            this.columnAlbum = new System.Windows.Forms.ColumnHeader();
            this.columnFile = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewMedia
            // 
            this.listViewMedia.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnArtist,
            this.columnAlbum,
            this.columnFile});
            this.listViewMedia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewMedia.FullRowSelect = true;
            this.listViewMedia.Name = "listViewMedia";
            this.listViewMedia.TabIndex = 0;
            this.listViewMedia.View = System.Windows.Forms.View.Details;
            // 
            // columnArtist
            // 
            this.columnArtist.Text = "Artist";
            this.columnArtist.Width = 150;
            // 
            // columnAlbum
            // 
            this.columnAlbum.Text = "Album";
            this.columnAlbum.Width = 150;
            // 
            // columnFile
            // 
            this.columnFile.Text = "File name";
            this.columnFile.Width = 200;
            // 
            // MediaFilesPanel
            // 
            this.Controls.Add(this.listViewMedia);
            this.Name = "MediaFilesPanel";
            this.Size = new System.Drawing.Size(520, 240);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listViewMedia;
        private System.Windows.Forms.ColumnHeader columnArtist;
        private System.Windows.Forms.ColumnHeader columnAlbum;
        private System.Windows.Forms.ColumnHeader columnFile;
    }
}
