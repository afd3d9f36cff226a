/*
 * Shows the sync confirmation and warning dialogs for sync code that runs off the UI thread,
 * routing each form through the main form's thread. The confirmation methods hand back a plain
 * bool. Dialog results are written from inside the delegate into locals of the calling method.
 * This works because Invoke blocks until the delegate has finished.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SyncTunesLib.Media;
using ITunesInfo;

namespace SyncTunesLib.SyncManagement
{
    public class DefaultUIMediator : UIMediator
    {
        private FormMain form;

        public DefaultUIMediator(FormMain form)
        {
            this.form = form;
        }

        /// <summary>
        /// Runs the delegate on the main form's thread. When already on that thread it runs inline;
        /// otherwise Invoke waits for it to complete, so callers can read values assigned inside
        /// it.
        /// </summary>
        private void DoOnUIThread(MethodInvoker d)
        {
            if (form.InvokeRequired)
                form.Invoke(d);
            else
                d();
        }

        /// <summary>
        /// The message box is shown on whichever thread calls this, without going through
        /// DoOnUIThread. Only Yes counts as consent.
        /// </summary>
        public bool ConfirmMessage(string title, string message)
        {
            if (MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any dialog result other than Yes, including closing the window, counts as a refusal.
        /// </summary>
        public bool ConfirmSyncFromUser(List<MediaFile> AddRemoveUnChange, List<ITunesMediaFile> invalidiTunesFiles)
        {
            DialogResult result = DialogResult.No;

            DoOnUIThread(delegate
            {
                SyncConfirmForm frm = new SyncConfirmForm();

                frm.StartPosition = FormStartPosition.CenterParent;

                frm.AddSyncFilesToShow(AddRemoveUnChange, invalidiTunesFiles);

                result = frm.ShowDialog();
            });

            if (result == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the Ignore result lets the sync go ahead. Cancel, or any other result, makes the
        /// caller stop the sync.
        /// </summary>
        public bool ShowCloudFiles(List<MediaFile> cloudMedia)
        {
            DialogResult result = DialogResult.Cancel;

            DoOnUIThread( delegate {
                WarningCloudForm frm = new WarningCloudForm();
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.AddSyncFilesToShow(cloudMedia);

                result = frm.ShowDialog();

                // The opt-out box is read after the dialog closes, so the preference is saved
                // whichever button was pressed.
                if (frm.disableCloudWarningInFuture())
                {
                    form.setPreferenceCloudWarning(false);
                }
            });

            if (result == DialogResult.Ignore)
            {
                return true;
            }

            return false;
        }
    }
}
