/*
 * Extends the transfer contract with host and port settings, the server's version reply, and a raw
 * command exchanged as string maps.
 */
using System.Collections.Generic;

namespace SyncTunesLib.Media {
    public interface IWifiMediaTransfer : IMediaTransfer {
        void setHost(string host);
        void setPort(int port);
        WifiSyncServerVersion getServerVersionInfo();
        Dictionary<string, string> sendCommand(Dictionary<string, string> commandMap);
    }
}
