/*
 * Fills the dialog with one row for each planned file and one for each skipped file, then writes a
 * count of each kind into the summary label.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ITunesInfo;
using SyncTunesLib.Media;

namespace SyncTunesLib
{
    /// <summary>
    /// Shows the sync plan before it runs; Sync closes with Yes, Cancel with No.
    /// </summary>
    public partial class SyncConfirmForm : Form
    {
        public SyncConfirmForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Neither list may be null; two empty lists leave the rows unchanged and give all counts
        /// zero.
        /// </summary>
        public void AddSyncFilesToShow(List<MediaFile> plan, List<ITunesMediaFile> invalid)
        {
            int copy = 0, synced = 0, remove = 0;
            var rows = new List<ListViewItem>();
            foreach (MediaFile mf in plan)
            {
                string action;
                // Any status other than Remove or Synced counts as a copy; for example, Remove,
                // Synced, Synced gives 0 to copy, 2 already on the device and 1 to delete.
                if (mf.Status == MediaFile.SyncStatus.Remove) { action = "Delete from device"; remove++; }
                else if (mf.Status == MediaFile.SyncStatus.Synced) { action = "Already on device"; synced++; }
                else { action = "Copy"; copy++; }
                rows.Add(new ListViewItem(new[] { action, mf.Artist, mf.Album, mf.FileName }));
            }
            foreach (ITunesMediaFile mf in invalid)
            {
                // Skipped tracks show their Location in the File column.
                rows.Add(new ListViewItem(new[] { "Skipped (file missing)", mf.Artist, mf.Album, mf.Location }));
            }
            // Rows are added in one batch without redrawing in between; a second call appends to
            // the rows but replaces the summary.
            listViewPlan.BeginUpdate();
            listViewPlan.Items.AddRange(rows.ToArray());
            listViewPlan.EndUpdate();
            labelSummary.Text = string.Format("{0} to copy, {1} already on the device, {2} to delete from the device, {3} skipped (file missing).",
                copy, synced, remove, invalid.Count);
        }
    }
}
