// Stand-in for the update, statistics and error-report web servers (updates.example, errorlogs.example).
// Clients reach it as an HTTP proxy (http_proxy=http://127.0.0.1:P), so each request keeps its full URL.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace WebServices
{
    public class WebServer : IDisposable
    {
        private readonly string folder;
        private readonly HttpListener listener = new HttpListener();

        public WebServer(string folder, int port)
        {
            this.folder = Path.GetFullPath(folder);
            listener.Prefixes.Add(string.Format("http://*:{0}/", port));
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }
                try { Handle(context); }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            int status = 200;
            byte[] body = new byte[0];
            string file = Path.Combine(folder, Uri.UnescapeDataString(path).TrimStart('/'));

            if (request.HttpMethod == "GET" && path.EndsWith("updates_stats.php"))
                File.AppendAllText(Path.Combine(folder, "stats.log"), request.Url.Query.TrimStart('?') + "\n");
            else if (request.HttpMethod == "GET" && File.Exists(file))
                body = File.ReadAllBytes(file);
            else if (request.HttpMethod == "POST" && path.EndsWith("handle_upload_desktop.php"))
            {
                string receipt = SaveUpload(request);
                status = receipt == null ? 400 : 200;
                body = Encoding.UTF8.GetBytes(receipt ?? "No file part in the upload");
            }
            else
                status = 404;

            Console.WriteLine("{0} {1} -> {2}", request.HttpMethod, request.RawUrl, status);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        // Saves the multipart part carrying a filename under folder/reports; returns the receipt text.
        private string SaveUpload(HttpListenerRequest request)
        {
            Match m = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)");
            if (!m.Success)
                return null;
            MemoryStream ms = new MemoryStream();
            ms.Write(new byte[] { 13, 10 }, 0, 2);
            request.InputStream.CopyTo(ms);
            byte[] data = ms.ToArray();
            byte[] delimiter = Encoding.ASCII.GetBytes("\r\n--" + m.Groups[1].Value);

            int start = IndexOf(data, delimiter, 0);
            while (start >= 0)
            {
                int partStart = start + delimiter.Length + 2; // skip the CRLF (or "--") after the boundary
                int end = IndexOf(data, delimiter, partStart);
                if (end < 0)
                    break;
                int headerEnd = IndexOf(data, Encoding.ASCII.GetBytes("\r\n\r\n"), partStart);
                if (headerEnd >= 0 && headerEnd < end)
                {
                    string header = Encoding.UTF8.GetString(data, partStart, headerEnd - partStart);
                    Match name = Regex.Match(header, "filename=\"([^\"]*)\"");
                    if (name.Success)
                    {
                        int contentStart = headerEnd + 4;
                        byte[] content = new byte[end - contentStart];
                        Array.Copy(data, contentStart, content, 0, content.Length);
                        string dir = Path.Combine(folder, "reports");
                        Directory.CreateDirectory(dir);
                        string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff");
                        string saved = Path.Combine(dir, stamp + "-" + Path.GetFileName(name.Groups[1].Value));
                        for (int i = 1; File.Exists(saved); i++)
                            saved = Path.Combine(dir, stamp + "-" + i + "-" + Path.GetFileName(name.Groups[1].Value));
                        File.WriteAllBytes(saved, content);
                        return string.Format("Report saved as {0} ({1} bytes)", Path.GetFileName(saved), content.Length);
                    }
                }
                start = end;
            }
            return null;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }
}
