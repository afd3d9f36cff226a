using System.Collections.Generic;
using System.Windows.Forms;
using SyncTunesLib.Media;

namespace SyncTunesLib
{
    /// <summary>
    /// Lists the media on the device; each AddMediaRows call replaces the rows shown.
    /// </summary>
    public partial class MediaFilesPanel : UserControl
    {
        public MediaFilesPanel()
        {
            InitializeComponent();
        }

        public void AddMediaRows(List<MediaFile> files)
        {
            listViewMedia.BeginUpdate();
            listViewMedia.Items.Clear();
            foreach (MediaFile mf in files)
            {
                listViewMedia.Items.Add(new ListViewItem(new[] { mf.Artist, mf.Album, mf.FileName }));
            }
            listViewMedia.EndUpdate();
        }
    }
}
