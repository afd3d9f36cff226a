/*
 * Drives a device-side sync server over one TCP connection using newline-delimited JSON: each
 * command is one serialized line, and each reply is one JSON line whose response is ok, or fail
 * with a reason. init connects and runs a version handshake, and every other call relies on the
 * streams and version it leaves behind. Uploads send a command carrying the size, wait for ok,
 * write raw bytes on the same network stream, then wait for a second ok. Read errors or a closed
 * peer become MediaDisconnectExcep, fail becomes MediaRefusedExcep, anything else
 * MediaCommunicationExcep.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using SyncTunesLib.Media.Exceptions;
using Newtonsoft.Json;


namespace SyncTunesLib.Media {
    /// <summary>
    /// Transfer media files over WiFi network.
    /// It requires a server application running on the Android device
    /// that understands the JSON commands sent by this class.
    /// </summary>
    public class WifiTransfer : IWifiMediaTransfer {
        /// <summary>
        /// Created only in init; until then it is null, and the streams below stay null as well.
        /// </summary>
        private TcpClient tcpClient = null;
        private StreamWriter streamWriter = null;
        private StreamReader streamReader = null;
        private WifiSyncServerVersion syncServerVersion = null;
        private string host = "";
        /// <summary>
        /// Default used by the parameterless constructor unless Port or setPort changes it before
        /// init.
        /// </summary>
        private int port = 4444;
        private readonly string COMPONENT = "WIFITRANSFER";
        public WifiTransfer(string host, int port) {
            this.host = host;
            this.port = port;
        }

        public WifiTransfer() { }

        public string Host {
            get {
                return this.host;
            }
            set {
                this.host = value;
            }
        }

        public int Port {
            get {
                return port;
            }
            set {
                this.port = value;
            }
        }

        public void init() {
            this.tcpClient = new TcpClient();
            try {
                Log.Message(COMPONENT, string.Format("Connecting to {0}:{1}", this.host, this.port));
                this.tcpClient.Connect(this.host, port);
                // 300000 ms is five minutes; a reply slower than that makes the read throw
                // IOException, which the read helpers turn into MediaDisconnectExcep.
                this.tcpClient.GetStream().ReadTimeout = 300000;            
                // The writer, the reader and transmitFile all share this one network stream, so
                // each JSON line is flushed before any raw file bytes follow it.
                this.streamWriter = new StreamWriter(tcpClient.GetStream());
                this.streamReader = new StreamReader(tcpClient.GetStream());
            } catch (SocketException se) {
                Log.Message(COMPONENT, se.Message);
                // The client is closed before rethrowing, so a failed connect leaves no open
                // socket; the streams stay null.
                this.tcpClient.Close();
                throw new MediaConnectExcep(se.Message, se);
            }
            //init server
            var commandMap = new Dictionary<string, string>();
            commandMap.Add("command", "version");
            // The handshake sends this program's assembly version; the reply must say ok and carry
            // versionname, versioncode and package, or this method throws.
            commandMap.Add("number", Env.Instance.AssemblyVersion);
            commandMap = sendCommand(commandMap);
            this.syncServerVersion = new WifiSyncServerVersion(commandMap);
        }
        /// <summary>
        /// Returns the server version information obtained during init().
        /// </summary>
        public WifiSyncServerVersion getServerVersionInfo() {
            // Null until init has completed its handshake.
            return this.syncServerVersion;
        }

        public void syncMedia(string source, string artist, string album, string mediaFileName, List<string> playListNames, TransferProgress deleg) {
            Log.Message(COMPONENT, string.Format("syncMedia() {0}/{1}/{2}", artist, album, mediaFileName));

            Dictionary<string, object> cmdMap = new Dictionary<string, object>();
            cmdMap.Add("command", "syncmedia");
            cmdMap.Add("artist", artist);
            cmdMap.Add("album", album);
            cmdMap.Add("filename", mediaFileName);
            FileInfo fi = new FileInfo(source);
            cmdMap.Add("size", fi.Length);
            // The list is serialized as a JSON array under playlists.
            cmdMap.Add("playlists", playListNames);
            // The size check comes after the map is built but before anything is written, so an
            // empty file sends nothing and no reply is awaited.
            if (fi.Length == 0) {
                Log.Message(COMPONENT, "syncMedia(): file was 0 byte hence not transferred");
                return;
            }
            String json = JsonConvert.SerializeObject(cmdMap);
            Log.Message(COMPONENT, string.Format("json()={0}", json));
            this.streamWriter.WriteLine(json);
            this.streamWriter.Flush();
            // checkResponseOK either returns true or throws, so a refusal surfaces as
            // MediaRefusedExcep rather than a silently skipped file.
            if (this.checkResponseOK()) {
                this.transmitFile(source);
                this.checkResponseOK(); // server is now done with this file..
            }
        }

        public MediaRefreshStatus checkAndRefreshExistingMedia(string source, string artist, string album, string mediaFileName, bool doRefresh, List<string> playListNames) {
            // Servers below protocol 2.0, including the 1.0 and 1.1 defaults, get Unknown without
            // any traffic; for example 1.1 against "2.0" compares negative.
            if (this.syncServerVersion.CompareProtocolVersionTo("2.0") < 0) {
                return MediaRefreshStatus.Unknown;
            }
            Log.Message(COMPONENT, string.Format("refreshExistingMedia() {0}/{1}/{2}", artist, album, mediaFileName));
            FileInfo fi = new FileInfo(source);
            // An empty local file is reported as Refreshed without asking the server.
            if (fi.Length == 0) {
                Log.Message(COMPONENT, "refreshExistingMedia(): file was 0 byte hence no need to refresh");
                return MediaRefreshStatus.Refreshed;
            }
            String json = JsonConvert.SerializeObject(new Dictionary<string, object>() {
                            {"command", "check_and_refresh_existing" },
                            {"artist", artist }, {"album", album }, {"filename", mediaFileName }, 
                            {"size", fi.Length }, {"playlists", playListNames}, {"dorefresh", doRefresh ? "yes" : "no" }}
                        );
            // The private overload only writes and flushes; the reply is read separately on the
            // next line.
            sendCommand(json);
            // getResponseStr throws unless the reply says ok, so the status is only read from an
            // accepted reply.
            var resp = getResponseStr();
            // A reply without status throws KeyNotFoundException from the indexer.
            var status = resp["status"];
            if (status.Equals("refreshed")) {
                return MediaRefreshStatus.Refreshed;
            } else if (status.Equals("sizemismatch")) {
                return MediaRefreshStatus.SizeMismatched;
            } else if (status.Equals("doesnotexist")) {
                return MediaRefreshStatus.DoesNotExist;
            } else if (status.Equals("exists")) {
                return MediaRefreshStatus.Exists;
            }
            // Any status string not matched above maps to Unknown.
            return MediaRefreshStatus.Unknown;
        }

        /// <summary>
        /// Unlike syncMedia there is no zero-length check: an empty art file still sends the
        /// command and waits for both replies, with no bytes written between them.
        /// </summary>
        public void syncArt(string source, string artist, string album, string artFileName, TransferProgress deleg) {
            Log.Message(COMPONENT, string.Format("syncArt() {0}/{1}/{2}", artist, album, artFileName));
            var cmdMap = new Dictionary<string, object>() { { "command", "syncart" }, { "artist", artist }, { "album", album }, { "filename", artFileName } };
            FileInfo fi = new FileInfo(source);
            // FileInfo.Length throws FileNotFoundException when the source file does not exist.
            cmdMap.Add("size", fi.Length);
            String json = JsonConvert.SerializeObject(cmdMap);
            Log.Message(COMPONENT, string.Format("json()={0}", json));
            this.streamWriter.WriteLine(json);
            this.streamWriter.Flush();
            if (this.checkResponseOK()) {
                this.transmitFile(source);
                this.checkResponseOK(); // server is now done with this file..
            }
        }

        public void syncPlaylist(string source, string playlistName, TransferProgress deleg) {
            Log.Message(COMPONENT, string.Format("syncPlaylist() {0}/{1}", source, playlistName));
            // The playlist name travels in the filename field; no artist or album is sent.
            Dictionary<string, object> cmdMap = new Dictionary<string, object>() { { "command", "syncplaylist" }, { "filename", playlistName } };
            FileInfo fi = new FileInfo(source);
            cmdMap.Add("size", fi.Length);
            String json = JsonConvert.SerializeObject(cmdMap);
            Log.Message(COMPONENT, string.Format("json() {0}", json));
            try {
                this.streamWriter.WriteLine(json);
                this.streamWriter.Flush();
            } catch (IOException ioe) {
                throw new MediaDisconnectExcep(ioe.Message, ioe);
            }
            if (this.checkResponseOK()) {
                this.transmitFile(source);
                this.checkResponseOK(); // server is now done with this file..
            }
        }

        /// <summary>
        /// Only writes and flushes the command; no reply is read.
        /// </summary>
        public void delete(string artist, string album, string filename) {
            Log.Message(COMPONENT, string.Format("delete(){0}/{1}/{2}", artist, album, filename));

            Dictionary<string, object> cmdMap = new Dictionary<string, object>() { { "command", "delete" }, { "artist", artist }, { "album", album }, { "filename", filename } };
            String json = JsonConvert.SerializeObject(cmdMap);
            Log.Message(COMPONENT, string.Format("json()={0}", json));
            try {
                this.streamWriter.WriteLine(json);
                this.streamWriter.Flush();
            } catch (IOException disconnectExcep) {
                throw new MediaDisconnectExcep(disconnectExcep.Message, disconnectExcep);
            }
        }

        /// <summary>
        /// Sends the command with no arguments and reads no reply.
        /// </summary>
        public void removePlaylists() {
            Log.Message(COMPONENT, "removePlaylists()");
            Dictionary<string, object> cmdMap = new Dictionary<string, object>() { { "command", "removeplaylists" } };
            String json = JsonConvert.SerializeObject(cmdMap);
            Log.Message(COMPONENT, string.Format("json()={0}", json));
            try {
                this.streamWriter.WriteLine(json);
                this.streamWriter.Flush();
            } catch (IOException disconnectExcep) {
                throw new MediaDisconnectExcep(disconnectExcep.Message, disconnectExcep);
            }
        }

        //throw's appropriate exception on response != "ok"
        private bool checkResponseOK() {
            String jsonStr = "";
            try {
                jsonStr = this.streamReader.ReadLine();
            } catch (IOException ioe) {
                throw new MediaDisconnectExcep(ioe.Message, ioe);
            }
            // ReadLine returns null when the peer has closed the stream.
            if (jsonStr == null) {
                throw new MediaDisconnectExcep("Service stopped or bad response.\n Please check your device is getting strong wifi signals", null);
            }
            var responseMap = new Dictionary<string, string>();
            //response={response:"ok"}
            JsonConvert.PopulateObject(jsonStr, responseMap);
            if (responseMap.ContainsKey("response")) {
                string responseVal = responseMap["response"];
                if (responseVal.Equals("ok")) {
                    return true;
                } else if (responseVal.Equals("fail")) {
                    // A fail reply without a reason key throws KeyNotFoundException instead.
                    throw new MediaRefusedExcep(responseMap["reason"], null); //reason={ reason:"bla bla bla"}
                }
            }
            // Reached when the response key is missing or holds anything other than ok or fail.
            throw new MediaCommunicationExcep("server response was not understood", null);
        }

        /// <summary>
        /// Writes straight onto the network stream, bypassing streamWriter; no marker follows the
        /// bytes, so the size sent with the command is the only length the stream carries.
        /// </summary>
        private void transmitFile(string source) {
            Log.Message(COMPONENT, string.Format("transmitFile() {0}", source));
            NetworkStream ns = this.tcpClient.GetStream();
            using FileStream fs = File.OpenRead(source);
            byte[] buffer = new byte[512000];
            int noOfBytes = 0;
            // Reads up to 512000 bytes per pass: a 1,200,000-byte file goes as 512000, 512000 and
            // 176000 bytes, and the next read of 0 ends the loop.
            do {
                noOfBytes = fs.Read(buffer, 0, buffer.Length);
                if (noOfBytes > 0) {
                    try {
                        ns.Write(buffer, 0, noOfBytes);
                    } catch (IOException disconnectExcep) {
                        throw new MediaDisconnectExcep(disconnectExcep.Message, disconnectExcep);
                    }
                }

            } while (noOfBytes > 0);
            fs.Close();
        }
        /// <summary>
        /// Sends bye and blocks for an ok; the connection stays open until free is called.
        /// </summary>
        public void done() {
            //tell the other service we are done..
            Log.Message(COMPONENT, "done().. saying bye..");
            String json = JsonConvert.SerializeObject(new Dictionary<string, object>() { { "command", "bye" } });
            try {
                this.streamWriter.WriteLine(json);
                this.streamWriter.Flush();
            } catch (IOException ioe) {
                throw new MediaDisconnectExcep(ioe.Message, ioe);
            }
            this.checkResponseOK();//wait for them to acknowledge
        }

        //disconnect
        public void free() {
            // Before init tcpClient is null and Close throws; the empty catch swallows that and
            // any other close error.
            try { //they may already be disconnected, or never connected..
                this.streamWriter?.Close();
                this.streamReader?.Close();
                this.tcpClient.Close();
            } catch {}
        }

        /// <summary>
        /// Only changes where the next init connects; an open connection is unaffected.
        /// </summary>
        public void setHost(string host) {
            this.Host = host;
        }

        public void setPort(int port) {
            this.Port = port;
        }

        /// <summary>
        /// Returns the whole reply map, including the response key, when the reply says ok.
        /// </summary>
        public Dictionary<string, string> sendCommand(Dictionary<string, string> cmdMap) {
            // Dictionary.ToString gives the type name, so the log shows no entries.
            Log.Message(COMPONENT, string.Format("sendCommand() {0}", cmdMap.ToString()));
            String json = JsonConvert.SerializeObject(cmdMap);
            String responseJson = "";
            try {
                this.streamWriter.WriteLine(json);
                this.streamWriter.Flush();
                // A null reply, when the phone has closed, throws MediaDisconnectExcep.
                responseJson = getResponse();
            } catch (IOException disconnectExcep) {
                throw new MediaDisconnectExcep(disconnectExcep.Message, disconnectExcep);
            }
            var responseMap = new Dictionary<string, string>();
            //response={response:"ok"}
            JsonConvert.PopulateObject(responseJson, responseMap);
            if (responseMap.ContainsKey("response")) {
                string responseVal = responseMap["response"];
                if (responseVal.Equals("ok")) {
                    return responseMap;
                } else if (responseVal.Equals("fail")) {
                    throw new MediaRefusedExcep(responseMap["reason"], null); //reason={ reason:"bla bla bla"}
                }
            }
            throw new MediaCommunicationExcep("server response was not understood", null);
        }

        /// <summary>
        /// Write-only counterpart of the public overload, for callers that read the reply
        /// themselves.
        /// </summary>
        private void sendCommand(string json) {
            Log.Message(COMPONENT, string.Format("json()={0}", json));
            try {
                this.streamWriter.WriteLine(json);
                this.streamWriter.Flush();
            } catch (IOException disconnectExcep) {
                throw new MediaDisconnectExcep(disconnectExcep.Message, disconnectExcep);
            }
        }

        /// <summary>
        /// Wraps getResponse and applies the ok, fail or not-understood rules, returning the map
        /// with all values as strings.
        /// </summary>
        private Dictionary<string, string> getResponseStr() {
            var responseJson = getResponse();
            var responseMap = new Dictionary<string, string>();
            JsonConvert.PopulateObject(responseJson, responseMap);
            if (responseMap.ContainsKey("response")) {
                string responseVal = responseMap["response"];
                if (!responseVal.Equals("ok")) {
                    if (responseVal.Equals("fail")) {
                        throw new MediaRefusedExcep(responseMap["reason"], null); //reason={ reason:"bla bla bla"}
                    } else {
                        throw new MediaCommunicationExcep("server response was not understood", null);
                    }
                }   
            } else {
                throw new MediaCommunicationExcep("server response was not understood", null);
            }
            return responseMap;
        }

        /// <summary>
        /// Same checks as getResponseStr, but values stay as deserialized objects, so nested arrays
        /// or objects in a reply are kept.
        /// </summary>
        private Dictionary<string, object> getResponseObj() {
            var responseJson = getResponse();
            var responseMap = new Dictionary<string, object>();
            JsonConvert.PopulateObject(responseJson, responseMap);
            if (responseMap.ContainsKey("response")) {
                string responseVal = responseMap["response"].ToString();
                if (!responseVal.Equals("ok")) {
                    if (responseVal.Equals("fail")) {
                        throw new MediaRefusedExcep(responseMap["reason"].ToString(), null); //reason={ reason:"bla bla bla"}
                    } else {
                        throw new MediaCommunicationExcep("server response was not understood", null);
                    }
                }
            } else {
                throw new MediaCommunicationExcep("server response was not understood", null);
            }
            return responseMap;
        }

        /// <summary>
        /// Reads one reply line, turning an I/O error, including a read timeout, or a closed peer
        /// into MediaDisconnectExcep.
        /// </summary>
        private string getResponse()
        {
            String jsonStr = "";
            try
            {
                jsonStr = this.streamReader.ReadLine();
            }
            catch (IOException ioe)
            {
                throw new MediaDisconnectExcep(ioe.Message, ioe);
            }
            if (jsonStr == null)
            {
                throw new MediaDisconnectExcep("Service stopped or bad response.\n Please check your device is getting strong wifi signals", null);
            }
            return jsonStr;
        }
    }
}
