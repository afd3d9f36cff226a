using System.Collections.Generic;
using System.Windows.Forms;
using SyncTunesLib.Media;

namespace SyncTunesLib
{
    /// <summary>
    /// Lists the tracks that are only in the cloud; Continue (sync without them) closes with
    /// Ignore, Cancel with Cancel.
    /// </summary>
    public partial class WarningCloudForm : Form
    {
        public WarningCloudForm()
        {
            InitializeComponent();
        }

        public void AddSyncFilesToShow(List<MediaFile> cloudMedia)
        {
            listViewTracks.BeginUpdate();
            foreach (MediaFile mf in cloudMedia)
            {
                listViewTracks.Items.Add(new ListViewItem(new[] { mf.Artist, mf.Album, mf.FileName }));
            }
            listViewTracks.EndUpdate();
        }

        public bool disableCloudWarningInFuture()
        {
            return checkBoxDontShow.Checked;
        }
    }
}
