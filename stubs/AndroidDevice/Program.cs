// Stand-in for the Android companion app: command-line entry that runs DeviceServer until killed.
using System;
using System.Threading;

namespace AndroidDevice {
    public static class Program {
        public static void Main(string[] args) {
            int port = 4444;
            string folder = null;
            long capacity = -1;
            for (int i = 0; i + 1 < args.Length; i += 2) {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--folder") folder = args[i + 1];
                else if (args[i] == "--capacity") capacity = long.Parse(args[i + 1]);
            }
            if (folder == null) {
                Console.Error.WriteLine("usage: AndroidDevice.exe --port 4444 --folder DIR [--capacity BYTES]");
                Environment.Exit(2);
            }
            var server = new DeviceServer(folder, port, capacity);
            server.Start();
            Console.WriteLine("listening on 127.0.0.1:" + server.Port + ", folder " + folder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
