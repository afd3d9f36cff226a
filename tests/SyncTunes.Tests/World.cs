/*
 * Builds the fixtures for sync tests. World makes a unique temp folder, copies the embedded
 * database into it, starts a DeviceServer and aims a WifiTransfer at it on the loopback address.
 * Tests add tracks with Track, then call Library or Bridge, which write library.json and put its
 * path in ITUNES_LIBRARY before the bridge is initialised. Collect and Synchronizer repeat the
 * manager's setup, reading its private lists by reflection. Mediator and Answers give replies to
 * confirmation calls and to modal forms. Test parallelisation is off because the fixtures change
 * process-wide environment variables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AndroidDevice;
using ITunesInfo;
using Newtonsoft.Json;
using SyncTunesLib;
using SyncTunesLib.Media;
using SyncTunesLib.SyncManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyncTunes.Tests
{
    /// <summary>
    /// A temporary folder with an iTunes library, a device stand-in and a seeded database.
    /// </summary>
    sealed class World : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "synctunes-test-" + Guid.NewGuid().ToString("N"));
        public readonly Database Db;
        public readonly DeviceServer Device;
        public readonly WifiTransfer Transfer;
        private readonly Dictionary<string, List<object>> playlists = new Dictionary<string, List<object>>();

        static World()
        {
            // Runs once, before World is first used, so executables in stubs/bin are found ahead
            // of the rest of PATH for the whole process.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs", "bin") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        public World(long capacity = -1)
        {
            string dbFile = Path.Combine(Directory.CreateDirectory(Dir).FullName, "db.s3db");
            File.WriteAllBytes(dbFile, SyncTunesLib.Properties.Resources.db);
            Db = new Database("Data Source=" + dbFile);
            // Port 0 and capacity are passed through unchanged. Transfer is built after Start and
            // takes its port from Device.Port.
            Device = new DeviceServer(Path.Combine(Dir, "device"), 0, capacity);
            Device.Start();
            Transfer = new WifiTransfer("127.0.0.1", Device.Port);
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries one folder at a time until it reaches the folder
            // that holds the solution file.
            while (!File.Exists(Path.Combine(dir, "SyncTunes.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        /// <summary>
        /// Adds a track to a playlist of the library; its media file holds size bytes.
        /// </summary>
        public World Track(string playlist, string artist, string album, string name, long size = 100, bool art = false,
            bool podcast = false, int duration = 200, int played = 0, int daysOld = 1, string kind = "File")
        {
            string location = Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, "media", artist)).FullName, name + ".wav");
            // With a size of 0 or less, no file is written, so the track's location names a
            // missing file. SetLength gives a file of exactly size bytes.
            if (size > 0)
                using (FileStream fs = File.Create(location)) fs.SetLength(size);
            string artwork = "";
            // The artwork file is named after the album, so tracks on one album share one file. An
            // empty string means the track has no artwork.
            if (art)
                File.WriteAllBytes(artwork = Path.Combine(Dir, "media", album + ".jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            if (!playlists.ContainsKey(playlist))
                playlists[playlist] = new List<object>();
            // The property names become the JSON keys. With daysOld = 1, dateAdded is one day
            // before now.
            playlists[playlist].Add(new { name, artist, album, kind, location, artwork, podcast, duration, playedCount = played, dateAdded = DateTime.Now.AddDays(-daysOld) });
            // Returns the world so that calls can be chained.
            return this;
        }

        /// <summary>
        /// Writes the library for the iTunes stand-in.
        /// </summary>
        public void Library()
        {
            string file = Path.Combine(Dir, "library.json");
            // Writes one source of kind Library, and each playlist in it carries its name and its
            // recorded tracks.
            File.WriteAllText(file, JsonConvert.SerializeObject(new
            {
                sources = new[] { new { kind = "Library", playlists = playlists.Select(p => new { name = p.Key, tracks = p.Value }) } }
            }));
            Environment.SetEnvironmentVariable("ITUNES_LIBRARY", file);
        }

        /// <summary>
        /// Writes the library and connects to it as the program does.
        /// </summary>
        public ITunesBridge Bridge()
        {
            Library();
            ITunesBridge bridge = new ITunesBridge();
            // The test fails here if the bridge cannot initialise against the written library.
            Assert.True(bridge.Init(null));
            return bridge;
        }

        public string OnDevice(string path)
        {
            return Path.Combine(Dir, "device", path);
        }

        public static Settings Settings(params string[] lists)
        {
            return Settings(false, lists);
        }

        public static Settings Settings(bool deletePrevious, params string[] lists)
        {
            // Only the playlist names and the deletePrevious flag vary between tests. Every other
            // argument is fixed.
            return new Settings(lists.ToList(), -1, -1, -1, -1, -1, true, deletePrevious, true);
        }

        /// <summary>
        /// Collects the tracks as SyncManager.startSyncing does.
        /// </summary>
        public SyncManager Collect(ITunesBridge bridge, Settings settings)
        {
            SyncManager manager = new SyncManager(bridge, Db, settings, Transfer, null);
            bridge.scanPlayListsForTracks(settings.PlaylistNames, manager);
            return manager;
        }

        public static T Field<T>(object o, string name)
        {
            // Reads a non-public instance field declared on the object's runtime type. A wrong
            // name gives a null FieldInfo, so GetValue throws; a wrong T makes the cast throw.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Builds the Synchronizer over the collected tracks as SyncManager.startSyncing does, with
        /// the given mediator in place of the dialogs.
        /// </summary>
        public Synchronizer Synchronizer(ITunesBridge bridge, Settings settings, UIMediator mediator, BackgroundWorker worker = null)
        {
            SyncManager manager = Collect(bridge, settings);
            worker = worker ?? Worker();
            // Passes the manager's valid files, invalid files and playlists, which Collect filled
            // by scanning.
            Synchronizer sync = new Synchronizer(Transfer, Db, null, Field<List<ITunesMediaFile>>(manager, "mediaFiles"),
                Field<List<ITunesMediaFile>>(manager, "mediaFilesInvalid"), Field<List<ITunesPlaylist>>(manager, "playlists"),
                settings.DeletePreviousSync, worker);
            // Progress is reported through the same worker that the Synchronizer is given.
            sync.addSyncListener(new ProgressReporter(worker));
            sync.setUIMediator(mediator);
            return sync;
        }

        public static BackgroundWorker Worker()
        {
            return new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        }

        public void Dispose()
        {
            Device.Dispose();
            // Failures during deletion are ignored, so the folder can be left behind.
            try { Directory.Delete(Dir, true); } catch { }
        }
    }

    /// <summary>
    /// Answers the sync's questions in place of the user and keeps what it was shown.
    /// </summary>
    public class Mediator : UIMediator
    {
        public bool Confirm = true;
        public bool Message = true;
        /// <summary>
        /// The plan as shown: file name and what is to happen to it.
        /// </summary>
        public List<string> Plan;
        public List<ITunesMediaFile> Invalid;

        public bool ConfirmSyncFromUser(List<MediaFile> plan, List<ITunesMediaFile> invalid)
        {
            // Each entry is the file name and its status, joined by one space.
            Plan = plan.Select(f => f.FileName + " " + f.Status).ToList();
            Invalid = invalid;
            // Setting Confirm to false makes the sync see the plan as declined.
            return Confirm;
        }

        public bool ConfirmMessage(string title, string message)
        {
            return Message;
        }
    }

    /// <summary>
    /// Closes each modal window that opens with the next of the given answers.
    /// </summary>
    public sealed class Answers : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        /// <summary>
        /// Answers are used in the order they were given, one for each modal form.
        /// </summary>
        private readonly Queue<DialogResult> answers;
        private volatile bool stop;

        public Answers(params DialogResult[] results)
        {
            answers = new Queue<DialogResult>(results);
            // A background thread, so an unfinished poll does not keep the process alive.
            new Thread(Run) { IsBackground = true }.Start();
        }

        private void Run()
        {
            HashSet<Form> done = new HashSet<Form>();
            while (!stop)
            {
                // Polls about ten times a second.
                Thread.Sleep(100);
                // Copies the open forms into a list first, so the loop does not iterate the
                // collection directly.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Skips forms that are not modal, have no handle yet or were already answered.
                    // Once the queue is empty, no further forms are closed.
                    if (!f.Modal || !f.IsHandleCreated || done.Contains(f) || answers.Count == 0)
                        continue;
                    done.Add(f);
                    DialogResult answer = answers.Dequeue();
                    // Runs on the form's own thread. Setting DialogResult on a modal form closes
                    // it with that result, and Shown records the form's type name.
                    f.BeginInvoke((MethodInvoker)delegate { Shown.Add(f.GetType().Name); f.DialogResult = answer; });
                }
            }
        }

        public void Dispose()
        {
            // The field is volatile, so the polling loop sees the change and stops within about
            // one sleep interval.
            stop = true;
        }
    }
}
