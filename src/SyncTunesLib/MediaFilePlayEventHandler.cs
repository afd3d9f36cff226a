namespace SyncTunesLib
{
    /// <summary>
    /// Delegates for MediaFilePlayEvent
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void MediaFilePlayEventHandler(object sender, System.EventArgs e);
}
