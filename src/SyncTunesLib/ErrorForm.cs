using System.Windows.Forms;

namespace SyncTunesLib
{
    /// <summary>
    /// Shows an unexpected error and asks whether to send a report; Send closes with OK.
    /// </summary>
    public partial class ErrorForm : Form
    {
        public ErrorForm(string message)
        {
            InitializeComponent();
            textBoxError.Text = message;
        }

        public string Email
        {
            get { return textBoxEmail.Text; }
        }

        public string Detail
        {
            get { return textBoxDetail.Text; }
        }
    }
}
