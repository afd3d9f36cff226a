// Stand-in for the Android companion app that WifiTransfer talks to: a loopback TCP server speaking
// the same line-based JSON protocol and storing received files under a folder.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AndroidDevice {
    public class DeviceServer : IDisposable {
        private readonly string folder;
        private readonly long capacity;
        private readonly int requestedPort;
        private TcpListener listener;
        private TcpClient current;
        private volatile bool stopped;

        public DeviceServer(string folder, int port = 0, long capacity = -1) {
            this.folder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar);
            this.requestedPort = port;
            this.capacity = capacity;
        }

        public int Port { get; private set; }

        public void Start() {
            Directory.CreateDirectory(folder);
            listener = new TcpListener(IPAddress.Loopback, requestedPort);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Dispose() {
            stopped = true;
            listener?.Stop();
            current?.Close();
        }

        private void AcceptLoop() {
            while (!stopped) {
                try {
                    current = listener.AcceptTcpClient();
                } catch (Exception) {
                    return; // listener stopped
                }
                try {
                    using (var client = current) Serve(client.GetStream());
                } catch (Exception e) {
                    if (!stopped) Console.WriteLine("connection dropped: " + e.Message);
                }
            }
        }

        private void Serve(NetworkStream ns) {
            string line;
            while ((line = ReadLine(ns)) != null) {
                if (line.Trim().Length == 0) continue;
                var cmd = JObject.Parse(line);
                string command = (string)cmd["command"];
                string name = (string)cmd["filename"] ?? "";
                string media = Path.Combine(folder, (string)cmd["artist"] ?? "", (string)cmd["album"] ?? "", name);
                Console.WriteLine(command + " " + (cmd["filename"] != null ? media : ""));
                switch (command) {
                    case "version":
                        Reply(ns, new JObject { ["response"] = "ok", ["versionname"] = "1.0", ["versioncode"] = "1",
                            ["package"] = "net.example.syncwireless", ["deviceid"] = DeviceId(), ["devicename"] = "Android stand-in",
                            ["synclocation"] = folder, ["extra"] = "", ["server.protocol.version"] = "2.0" });
                        break;
                    case "syncmedia":
                    case "syncart":
                        Receive(ns, media, (long)cmd["size"]);
                        break;
                    case "syncplaylist":
                        Receive(ns, Path.Combine(folder, name), (long)cmd["size"]);
                        break;
                    case "check_and_refresh_existing":
                        var fi = new FileInfo(media);
                        string status = !fi.Exists ? "doesnotexist" : fi.Length != (long)cmd["size"] ? "sizemismatch"
                            : (string)cmd["dorefresh"] == "yes" ? "refreshed" : "exists";
                        Reply(ns, new JObject { ["response"] = "ok", ["status"] = status });
                        break;
                    case "delete":
                        if (File.Exists(media)) File.Delete(media);
                        break;
                    case "removeplaylists":
                        foreach (var f in Directory.GetFiles(folder, "*.m3u")) File.Delete(f);
                        break;
                    case "bye":
                        Reply(ns, new JObject { ["response"] = "ok" });
                        return;
                    default:
                        Reply(ns, new JObject { ["response"] = "fail", ["reason"] = "unknown command" });
                        break;
                }
            }
        }

        // Acknowledges, reads exactly size raw bytes into path and acknowledges again; refuses when out of space.
        private void Receive(NetworkStream ns, string path, long size) {
            if (size > FreeSpace()) {
                Console.WriteLine("  refused: lowspace");
                Reply(ns, new JObject { ["response"] = "fail", ["reason"] = "lowspace" });
                return;
            }
            Reply(ns, new JObject { ["response"] = "ok" });
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var fs = File.Create(path)) {
                var buffer = new byte[65536];
                for (long left = size; left > 0; ) {
                    int n = ns.Read(buffer, 0, (int)Math.Min(buffer.Length, left));
                    if (n <= 0) throw new IOException("connection closed during file transfer");
                    fs.Write(buffer, 0, n);
                    left -= n;
                }
            }
            Reply(ns, new JObject { ["response"] = "ok" });
        }

        private long FreeSpace() {
            if (capacity >= 0)
                return capacity - Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length);
            // The drive whose root is the longest prefix of the folder holds it.
            return DriveInfo.GetDrives().Where(d => folder.StartsWith(d.RootDirectory.FullName))
                .OrderByDescending(d => d.RootDirectory.FullName.Length).First().AvailableFreeSpace;
        }

        private string DeviceId() {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(folder))).Replace("-", "").Substring(0, 16).ToLowerInvariant();
        }

        private static void Reply(NetworkStream ns, JObject reply) {
            var bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None) + "\n");
            ns.Write(bytes, 0, bytes.Length);
        }

        // Reads one line byte by byte so the raw file bytes that follow stay on the stream; null at end of stream.
        private static string ReadLine(NetworkStream ns) {
            var bytes = new MemoryStream();
            int b;
            while ((b = ns.ReadByte()) != -1 && b != '\n') bytes.WriteByte((byte)b);
            if (b == -1 && bytes.Length == 0) return null;
            return Encoding.UTF8.GetString(bytes.ToArray()).TrimEnd('\r');
        }
    }
}
