/*
 * Checks a server for a newer program version, sends usage details, and downloads and starts a
 * file. checkUpdates reads a key=value text reply and collects the version, the URL and the
 * messages for the installed UI culture. It then compares that version with
 * Env.Instance.AssemblyVersion and returns the outcome as a Status. downloadAndRun takes a URL,
 * such as the one a Status carries, saves the file to the temp folder and starts it.
 */
using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Management;
using Microsoft.Win32;

namespace SyncTunesLib
{
    class UpdateManager
    {
        private static string component = "Update Manager";
       

        /// <summary>
        /// Result of checkUpdates: whether a newer version exists, where to get it, and the
        /// collected message text.
        /// </summary>
        public class Status
        {
            public bool available = false;
            public String url = "";
            public String message = "";

            public Status(bool available, String url, String message)
            {
                this.available = available;
                this.url = url;
                this.message = message;
            }

            public bool Available
            {
                get { return available; }
            }

            public String Url
            {
                get { return url; }
            }
        }

        public UpdateManager()
        {
        }

        /// <summary>
        /// Sends the unique ID, version, OS, time zone and country as a query string in a GET
        /// request, and ignores the response. A WebException is logged and any other exception is
        /// swallowed, so callers never see a failure.
        /// </summary>
        public static void updateStats()
        {
            try
            {
                WebClient webClient = new WebClient();
                String sendData = String.Format("?id={0}&version={1}&os={2}&tzone={3}&country={4}",
                    Env.Instance.uniqueID, Env.Instance.AssemblyVersion, Environment.OSVersion.ToString(),  TimeZone.CurrentTimeZone.StandardName, Env.Instance.Country);
                
                webClient.DownloadData(Constants.URL_STATS + sendData);
            }
            catch (WebException e)
            {
                Log.Error(component, "Problem checking update", e.Message);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Network and parse errors are logged and leave update_available false, so a failure reads
        /// as "no update".
        /// </summary>
        public static Status checkUpdates()
        {
            bool update_available = false;
            String update_url = "";
            String version = "";
            String message = "";
            
            using WebClient client = new WebClient();
            try
            {
                client.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
                using Stream stream = client.OpenRead(Constants.URL_UPDATE_CHECK);
                using StreamReader reader = new StreamReader(stream);
                String content = reader.ReadToEnd();
                Console.WriteLine(content);
                stream.Close();
                reader.Close();

                char[] SPLITTERS = { '\n', '\t', '\r', ' '};

                String[] lines = content.Split('\n');
                if (lines != null)
                {
                    foreach (String aLine in lines)
                    {
                        // Trimming here strips the '\r' that Windows line endings leave after
                        // splitting on '\n'.
                        String line = aLine.Trim(SPLITTERS);

                        if (line.Length == 0)
                            continue;

                        // Only the text between the first and second '=' is kept as the value, so
                        // "url=a?b=c" yields "a?b".
                        String[] keyValue = line.Split('=');
                        if (keyValue.Length < 2)
                            continue;
                        String key = keyValue[0];
                        String val = keyValue[1];
                        if ((key == null) || (val == null))
                            continue;

                        key = key.Trim();
                        key = key.Trim(SPLITTERS);
                        val = val.Trim();
                        val = val.Trim(SPLITTERS);
                        key = key.ToLower();

                        String VERSION = "version";
                        // For an en-US UI culture this is "message-en-US".
                        String MESSAGE = String.Format("message-{0}",
                            System.Globalization.CultureInfo.InstalledUICulture.Name);

                        if (key.Equals(VERSION))
                        {
                            version = val;
                        }
                        else if (MESSAGE.Contains(key))
                        {
                            message += "\n" + val;
                        }
                        else if (key.Equals("url"))
                        {
                            update_url = val;
                        }
                    }
                    // Both a version and a message are required; without a message, no update is
                    // reported even if the version is newer.
                    if (version.Length > 0 && message.Length > 0)
                    {
                        // A malformed version string throws here and ends up in the catch. For
                        // example, current 1.2.0 compared with 1.3 gives CompareTo < 0, so an
                        // update is reported.
                        Version newVersion = new Version(version);
                        Version currentVersion = new Version(Env.Instance.AssemblyVersion);
                        if (currentVersion.CompareTo(newVersion) < 0)
                        {
                            update_available = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error("", "Problem checking update", e.Message);
            }
            return new Status(update_available, update_url, message);
        }

        /// <summary>
        /// The file keeps the last path segment of the URL as its name in the temp folder,
        /// replacing any earlier download of that name. Download or start failures propagate to the
        /// caller, and the return value is Process.Start's result.
        /// </summary>
        public static bool downloadAndRun(String url)
        {
            String fileName = Path.GetFileName(url);
            String outputFile = Path.Combine(Path.GetTempPath(), fileName); 
            WebClient client = new WebClient();
            client.DownloadFile(url, outputFile);
            Process process = new Process();
            process.StartInfo.FileName = outputFile;
            return process.Start();
        }
    }
}
