using System.Windows.Forms;

namespace SyncTunesLib
{
    /// <summary>
    /// A message box with Abort, Retry, optional Ignore and Report; Report closes with Yes.
    /// </summary>
    public partial class CustomMessageBox : Form
    {
        public CustomMessageBox(string message, string title, bool showIgnoreButton)
        {
            InitializeComponent();
            Text = title;
            labelMessage.Text = message;
            buttonIgnore.Visible = showIgnoreButton;
        }
    }
}
