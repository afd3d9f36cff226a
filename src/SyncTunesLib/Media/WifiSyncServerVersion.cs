/*
 * Turns the server's version reply map into read-only fields and compares its protocol version.
 * The keys versionname, versioncode and package must be present, or the dictionary indexer throws
 * KeyNotFoundException. When deviceid is present, devicename, synclocation and extra are required
 * too, and a missing protocol key means 1.1; without deviceid every device field becomes unknown
 * and the protocol becomes 1.0.
 */
using System;
using System.Collections.Generic;

namespace SyncTunesLib.Media {
    public class WifiSyncServerVersion {
        public readonly string versionName;
        public readonly string versionCode;
        public readonly string package;
        public readonly string deviceId;
        public readonly string devicename;
        public readonly string synclocation;
        public readonly string extra;
        public readonly string protocolVersion;
        
        public WifiSyncServerVersion(Dictionary<string, string> serverVersionInfo) {
            this.versionName = serverVersionInfo["versionname"];
            this.versionCode = serverVersionInfo["versioncode"];
            this.package = serverVersionInfo["package"];
            if (serverVersionInfo.ContainsKey("deviceid")) {
                this.deviceId = serverVersionInfo["deviceid"];
                this.devicename = serverVersionInfo["devicename"];
                this.synclocation = serverVersionInfo["synclocation"];
                this.extra = serverVersionInfo["extra"];
                if (serverVersionInfo.ContainsKey("server.protocol.version")) //backward compatibility 
                {
                    this.protocolVersion = serverVersionInfo["server.protocol.version"];
                } else {
                    this.protocolVersion = "1.1"; //backward compatibility of V1.1.23
                }
            } else { //backward compatibility, device doesnot support this feature.. 
                this.deviceId = "unknown";
                this.devicename = "unknown";
                this.synclocation = "unknown";
                this.extra = "";
                this.protocolVersion = "1.0"; //backward compatibility of V1.1.22
            }

        }

        /// <summary>
        /// Both strings are parsed by System.Version, which needs at least major.minor: with
        /// protocol 1.1, comparing to "2.0" gives a negative result, while an argument of "2"
        /// throws.
        /// </summary>
        public int CompareProtocolVersionTo(string version) {
            Version myVersion = new Version(this.protocolVersion);
            Version testVersion = new Version(version);
            return myVersion.CompareTo(testVersion);
        }
    }
}
