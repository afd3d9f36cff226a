namespace SyncTunesLib.Media
{
    /// <summary>
    /// Status values of the files table.
    /// </summary>
    public enum MediaRecordStatuses { NEW, SYNCED }

    /// <summary>
    /// Status values of the arts table.
    /// </summary>
    public enum ArtRecordStatuses { NEW }
}
