/*
 * Validates the typed host and port, then checks the address by opening the shared WifiTransfer,
 * asking the server for its version and freeing the transfer again. Only when that round trip
 * succeeds does the form store the device's reply in ServerInfo and close.
 */
using System;
using System.Windows.Forms;
using SyncTunesLib;
using SyncTunesLib.Media;
using SyncTunesLib.Media.Exceptions;

/// <summary>
/// Asks for the device's address, checks it by connecting once, and on success closes with OK
/// and ServerInfo filled. Bad input or no device answering keeps the dialog open.
/// </summary>
public partial class ConnectionForm : Form
{
    public class ServerConnectInfo
    {
        public string Host;
        public int Port;
        public string Name;
        public string DeviceId;
        public string SyncLocation;
    }

    /// <summary>
    /// Supplied by the caller; each check leaves its host and port set on it, even when the check
    /// fails.
    /// </summary>
    private readonly WifiTransfer transfer;

    public ServerConnectInfo ServerInfo { get; private set; }

    public ConnectionForm(string host, int port, string message, WifiTransfer transfer)
    {
        InitializeComponent();
        this.transfer = transfer;
        labelMessage.Text = message;
        textBoxHost.Text = host;
        textBoxPort.Text = port.ToString();
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
        // An empty result from the helpers marks the address as invalid.
        string host = Utils.validIPAddress(Utils.trimNonDigits(textBoxHost.Text));
        if (host.Length == 0)
        {
            MessageBox.Show(this, string.Format("\"{0}\" is not a valid IP address.", textBoxHost.Text), Text);
            return;
        }
        // Zero or a negative value means the port text was rejected.
        int port = Utils.validPort(textBoxPort.Text.Trim());
        if (port <= 0)
        {
            MessageBox.Show(this, string.Format("\"{0}\" is not a valid port.", textBoxPort.Text), Text);
            return;
        }
        WifiSyncServerVersion version;
        Cursor = Cursors.WaitCursor;
        // Only MediaException is caught here; any other exception escapes the handler, though the
        // finally block still frees the transfer and restores the cursor.
        try
        {
            transfer.setHost(host);
            transfer.setPort(port);
            transfer.init();
            version = transfer.getServerVersionInfo();
        }
        catch (MediaException ex)
        {
            MessageBox.Show(this, string.Format("No device answered at {0}:{1}.\n{2}", host, port, ex.Message), Text);
            return;
        }
        finally
        {
            transfer.free();
            Cursor = Cursors.Default;
        }
        // Reached only after the try block finished, because the catch returns, so version is
        // always assigned here.
        ServerInfo = new ServerConnectInfo { Host = host, Port = port, Name = version.devicename, DeviceId = version.deviceId, SyncLocation = version.synclocation };
        // Setting DialogResult on a modal form closes it.
        DialogResult = DialogResult.OK;
    }
}
