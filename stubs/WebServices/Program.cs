// Stand-in for the update, statistics and error-report web servers: mono WebServices.exe --port P --folder DIR
using System;
using System.Threading;

namespace WebServices
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = 8080;
            string folder = ".";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--folder") folder = args[++i];
            }
            new WebServer(folder, port).Start();
            Console.WriteLine("Serving {0} on port {1}", folder, port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
