/*
 * Checks program-wide behaviour outside the sync itself: the update check and statistics, the
 * error report upload, settings that persist, the installer's firewall calls, and the iTunes
 * bridge's prompts and quit detection. Web tests run against a local web server reached through
 * WebRequest.DefaultWebProxy, so any request URL lands there, and the server's files sit in a
 * fresh temporary folder. FreePort supplies ports here and to MainWindowTests. The proxy, the
 * settings and PATH are put back in finally blocks or changed only for a child process.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ITunesInfo;
using SyncTunesLib;
using WebServices;
using Xunit;

namespace SyncTunes.Tests
{
    public class ProgramTests
    {
        internal static int FreePort()
        {
            // Port 0 lets the system choose an unused loopback port; stopping the listener at once
            // frees that port again for the caller.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Runs the action with web requests sent to the web stand-in, as http_proxy does.
        /// </summary>
        private static void WithWebServer(Action<string> action)
        {
            // A new folder for each call keeps runs apart; the server reads and writes its files
            // there, as the updates folder, stats.log and the reports folder below show.
            string folder = Path.Combine(Path.GetTempPath(), "synctunes-web-" + Guid.NewGuid().ToString("N"));
            int port = FreePort();
            // The previous proxy is kept so the finally block can put it back even when the action
            // throws.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (WebServer server = new WebServer(folder, port))
            {
                server.Start();
                // Every web request now goes to the local server, whatever host its URL names.
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
                try { action(folder); }
                finally { WebRequest.DefaultWebProxy = proxy; Directory.Delete(folder, true); }
            }
        }

        [Fact]
        public void UpdateCheckSendsStatisticsAndSeesOnlyANewerVersion()
        {
            WithWebServer(folder =>
            {
                string updates = Directory.CreateDirectory(Path.Combine(folder, "updates")).FullName;
                // Version 99.0 is taken as newer than the running assembly, so an update is
                // available, and the url and message lines come back in the status.
                File.WriteAllText(Path.Combine(updates, "synctuneswireless.txt"), "version=99.0\nmessage=Faster sync\nurl=http://updates.example/updates/setup.exe\n");
                UpdateManager.updateStats();
                // updateStats sends the running assembly version, which the server records in
                // stats.log.
                Assert.Contains("version=" + Env.Instance.AssemblyVersion, File.ReadAllText(Path.Combine(folder, "stats.log")));
                UpdateManager.Status status = UpdateManager.checkUpdates();
                Assert.True(status.Available);
                Assert.Equal("http://updates.example/updates/setup.exe", status.Url);
                Assert.Contains("Faster sync", status.message);

                // With 0.9, older than the running version, the same check finds no update.
                File.WriteAllText(Path.Combine(updates, "synctuneswireless.txt"), "version=0.9\nmessage=Old\n");
                Assert.False(UpdateManager.checkUpdates().Available);
            });
        }

        [Fact]
        public void ReportReachesTheServerWholeOrThrowsWhenItCannot()
        {
            WithWebServer(folder =>
            {
                Log.Message("TEST", "a logged line");
                // OK answers the dialog that uploadForm shows.
                using (Answers answers = new Answers(DialogResult.OK))
                    Program.uploadForm(Env.Instance.EnvironmentString, "the stack", "the error", Log.Logs, "me@example.org", "what I did");
                // Single asserts that exactly one report file was written.
                string report = File.ReadAllText(Directory.GetFiles(Path.Combine(folder, "reports")).Single());
                // The report keeps its order: email, then user message, then the environment
                // section; and the error before the stack before the logs.
                Assert.Contains("email: me@example.org\r\nusermessage: what I did\r\n===Environment===", report);
                Assert.Contains("the error\r\nthe stack\r\nLogs:------", report);
                Assert.Contains("TEST:a logged line", report);
            });
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // With the proxy at a port that nothing listens on, uploadForm lets the WebException
            // out instead of hiding the failure.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", FreePort());
            try { Assert.Throws<WebException>(() => Program.uploadForm("", "", "", new List<string>(), "", "")); }
            finally { WebRequest.DefaultWebProxy = proxy; }
        }

        [Fact]
        public void SettingsSurviveARestart()
        {
            SyncTunesLib.Properties.Settings settings = SyncTunesLib.Properties.Settings.Default;
            try
            {
                // Turning off the cloud warning through the window changes the shared settings,
                // which the check below sees before any Save here.
                using (World w = new World())
                using (FormMain form = MainWindowTests.Open(w))
                    form.setPreferenceCloudWarning(false);
                Assert.False(settings.ShowCloudWarning);
                settings.PlayLists = new StringCollection { "Chill" };
                settings.HostName = "127.0.0.1";
                settings.Port = 4555;
                settings.MaxPodcastDays = 12;
                settings.NoSyncPodcastPlayed = true;
                settings.Save();
                // A new Settings instance reads the stored values, as the program would after a
                // restart.
                SyncTunesLib.Properties.Settings restarted = new SyncTunesLib.Properties.Settings();
                Assert.Equal(new[] { "Chill" }, restarted.PlayLists.Cast<string>());
                Assert.Equal("127.0.0.1", restarted.HostName);
                Assert.Equal(4555, restarted.Port);
                // MaxPodcastDays is a decimal setting, hence 12m.
                Assert.Equal(12m, restarted.MaxPodcastDays);
                Assert.True(restarted.NoSyncPodcastPlayed);
                Assert.False(restarted.ShowCloudWarning);
            }
            finally
            {
                // Reset puts the defaults back in the store, so later tests and runs start from
                // them.
                settings.Reset();
            }
        }

        [Fact]
        public void InstallerReplacesTheFirewallRule()
        {
            string bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "synctunes-netsh-" + Guid.NewGuid().ToString("N"))).FullName;
            string log = Path.Combine(bin, "calls");
            // A shell script named netsh appends each call's arguments as one line to the calls
            // file.
            File.WriteAllText(Path.Combine(bin, "netsh"), "#!/bin/sh\necho \"$*\" >> " + log + "\n");
            // The script has to be executable to be found and run through PATH.
            Process.Start("chmod", "+x " + Path.Combine(bin, "netsh")).WaitForExit();
            ProcessStartInfo installutil = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe OffLine.Installer.dll")
                { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory };
            // Putting the temporary folder first in PATH makes the installer run this netsh; only
            // the child process sees the change.
            installutil.EnvironmentVariables["PATH"] = bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            Process.Start(installutil).WaitForExit();
            string[] calls = File.ReadAllLines(log);
            Directory.Delete(bin, true);
            // The old rule is deleted before the new one is added, so running the installer again
            // replaces the rule rather than adding a second one.
            Assert.Equal("advfirewall firewall delete rule name=synctunes", calls[0]);
            Assert.StartsWith("advfirewall firewall add rule name=synctunes dir=in action=allow program=", calls[1]);
        }

        [Fact]
        public void ITunesProblemsAskTheUserAndQuittingIsNoticed()
        {
            // With no itunes process and the library path pointing at a missing file, the
            // iTunesAppClass constructor throws a COMException.
            MainWindowTests.StopITunes();
            Environment.SetEnvironmentVariable("ITUNES_LIBRARY", Path.Combine(Path.GetTempPath(), "no-such-library.json"));
            // The first prompt is answered Retry, which tries again and fails again; the second is
            // answered Ignore, after which Init gives up and returns false.
            using (Answers answers = new Answers(DialogResult.Retry, DialogResult.Ignore))
            {
                Assert.False(new ITunesBridge().Init(null));
                Assert.Equal(new[] { "CustomMessageBox", "CustomMessageBox" }, answers.Shown);
            }

            using (World w = new World())
            {
                w.Track("Road", "Ann", "A", "One").Bridge();
                Assert.Equal(ITunesStatusChecker.COMSTatus.READY, ITunesStatusChecker.getStatus());
                Assert.True(ITunesStatusChecker.isRunning());
                // Killing the process raises its Exited event, which iTunesAppClass forwards as
                // OnQuittingEvent.
                foreach (Process p in Process.GetProcessesByName("itunes"))
                    p.Kill();
                // The event arrives on another thread, so the status is polled up to 50 times at
                // 100 ms each, about five seconds.
                for (int i = 0; i < 50 && ITunesStatusChecker.getStatus() != ITunesStatusChecker.COMSTatus.EXIT; i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Equal(ITunesStatusChecker.COMSTatus.EXIT, ITunesStatusChecker.getStatus());
            }
        }
    }
}
