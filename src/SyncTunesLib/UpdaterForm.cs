using System;
using System.Windows.Forms;

namespace SyncTunesLib
{
    /// <summary>
    /// Checks for a newer version when shown. Closes by itself with No when there is none; otherwise
    /// shows the server's message and closes with Yes (after starting the download) or No.
    /// </summary>
    public partial class UpdaterForm : Form
    {
        private UpdateManager.Status status;

        public UpdaterForm()
        {
            InitializeComponent();
        }

        private void UpdaterForm_Shown(object sender, EventArgs e)
        {
            Refresh();
            UpdateManager.updateStats();
            status = UpdateManager.checkUpdates();
            if (!status.Available)
            {
                DialogResult = DialogResult.No;
                return;
            }
            labelMessage.Text = "A new version is available." + status.message + "\n\nDownload and install it now?";
            buttonYes.Visible = true;
            buttonNo.Visible = true;
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            UpdateManager.downloadAndRun(status.Url);
            DialogResult = DialogResult.Yes;
        }
    }
}
