/*
 * Runs whole syncs against a World: its iTunes library, its database and a local device that
 * receives files over the transfer connection. The tests follow a sync from the handshake through
 * track collection, filters and the free-version cap, to sending tracks, album art and playlists,
 * sending again what the device lost and removing dropped media. Low space, a missing device,
 * cancellation and a changed sync location each end a sync here. A Mediator collects each sync's
 * plan, the invalid tracks and the answer to the sync-location question.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ITunesInfo;
using SyncTunesLib;
using SyncTunesLib.Media;
using SyncTunesLib.Media.Exceptions;
using SyncTunesLib.SyncManagement;
using Xunit;

namespace SyncTunes.Tests
{
    public class SyncTests
    {
        [Fact]
        public void ConnectReadsTheDeviceFromItsHandshake()
        {
            using (World w = new World())
            {
                // init opens the connection, getServerVersionInfo reads the handshake and free
                // closes the connection again.
                w.Transfer.init();
                WifiSyncServerVersion version = w.Transfer.getServerVersionInfo();
                w.Transfer.free();
                // The reported sync location is the device folder without its trailing slash.
                Assert.Equal(w.OnDevice("").TrimEnd('/'), version.synclocation);
                Assert.False(string.IsNullOrEmpty(version.deviceId));
                Assert.Equal(0, version.CompareProtocolVersionTo("2.0"));
            }
        }

        [Fact]
        public void SyncSendsTracksArtAndPlaylistsThenOnlyWhatTheDeviceLacks()
        {
            using (World w = new World())
            {
                // Two sits in both Road and Home with the same artist, album and name, and Gone
                // has size 0.
                w.Track("Road", "Ann", "First", "One", art: true).Track("Road", "Ann", "First", "Two", art: true)
                 .Track("Home", "Ann", "First", "Two", art: true).Track("Home", "Bob", "Second", "Three", art: true)
                 .Track("Road", "Bob", "Second", "Gone", size: 0);
                ITunesBridge bridge = w.Bridge();
                Mediator m = new Mediator();

                w.Synchronizer(bridge, World.Settings("Road", "Home"), m).sync();
                // The zero-size track is reported as invalid and left out of the plan.
                Assert.Equal("Gone.wav", m.Invalid.Single().FileName);
                // Two is planned and sent only once, although two playlists hold it.
                Assert.Equal(new[] { "One.wav New", "Two.wav New", "Three.wav New" }, m.Plan);
                Assert.True(File.Exists(w.OnDevice("Ann/First/One.wav")));
                Assert.True(File.Exists(w.OnDevice("Bob/Second/Three.wav")));
                // There is one AlbumArt.jpg per album folder, and below, one art record per artist
                // and album.
                Assert.True(File.Exists(w.OnDevice("Ann/First/AlbumArt.jpg")));
                Assert.True(File.Exists(w.OnDevice("Bob/Second/AlbumArt.jpg")));
                // Each playlist becomes an .m3u of paths relative to the device folder.
                Assert.Equal("#EXTM3U\nAnn/First/One.wav\nAnn/First/Two.wav\n", File.ReadAllText(w.OnDevice("Road.m3u")).Replace("\r", ""));
                Assert.Equal("#EXTM3U\nAnn/First/Two.wav\nBob/Second/Three.wav\n", File.ReadAllText(w.OnDevice("Home.m3u")).Replace("\r", ""));
                // The sync creates the device row, so its id is read back from the table.
                string deviceId = w.Db.GetDataTable("select deviceid from devices").Rows.Cast<System.Data.DataRow>().Single()[0].ToString();
                Assert.Equal(3, w.Db.GetMediaRecords(deviceId, -1).Count);
                Assert.Equal(1L, w.Db.CountArtRecords(deviceId, "Ann", "First"));

                // A second sync sends nothing already there and re-sends what the device lost.
                DateTime sent = File.GetLastWriteTimeUtc(w.OnDevice("Ann/First/One.wav"));
                // Three's file goes while its record stays; the next sync still marks it Synced,
                // yet sends it again.
                File.Delete(w.OnDevice("Bob/Second/Three.wav"));
                w.Synchronizer(bridge, World.Settings("Road", "Home"), m).sync();
                Assert.Equal(new[] { "One.wav Synced", "Two.wav Synced", "Three.wav Synced" }, m.Plan);
                Assert.True(File.Exists(w.OnDevice("Bob/Second/Three.wav")));
                // One keeps its write time, so it was not sent again.
                Assert.Equal(sent, File.GetLastWriteTimeUtc(w.OnDevice("Ann/First/One.wav")));

                // Deleting previous media removes what only the dropped playlist held.
                w.Synchronizer(bridge, World.Settings(true, "Road"), m).sync();
                // With deletion of previous media on and only Road chosen, Three, which only Home
                // held, is planned for removal.
                Assert.Equal(new[] { "One.wav Synced", "Two.wav Synced", "Three.wav Remove" }, m.Plan);
                Assert.False(File.Exists(w.OnDevice("Bob/Second/Three.wav")));
                // Home's playlist file goes, and since Bob/Second had no other synced track, its
                // art file and art record go too.
                Assert.False(File.Exists(w.OnDevice("Home.m3u")));
                Assert.Equal(2, w.Db.GetMediaRecords(deviceId, -1).Count);
                Assert.False(File.Exists(w.OnDevice("Bob/Second/AlbumArt.jpg")));
                Assert.Equal(0L, w.Db.CountArtRecords(deviceId, "Bob", "Second"));
            }
        }

        [Fact]
        public void FiltersDecideWhichTracksAreCollected()
        {
            using (World w = new World())
            {
                // Under the limits below, Long (11 minutes), Big and Huge (3 MB), Lengthy (40
                // minutes), Old (10 days) and the played Heard fall outside, and Cloud is a cloud
                // track, so only Short and Fresh remain.
                w.Track("Mix", "Ann", "A", "Short", size: 1000, duration: 5 * 60)
                 .Track("Mix", "Ann", "A", "Long", duration: 11 * 60)
                 .Track("Mix", "Ann", "A", "Big", size: 3 * 1024 * 1024)
                 .Track("Mix", "Ann", "A", "Cloud", size: 0, kind: "SharedLibrary")
                 .Track("Mix", "Show", "Pod", "Fresh", podcast: true, duration: 20 * 60)
                 .Track("Mix", "Show", "Pod", "Lengthy", podcast: true, duration: 40 * 60)
                 .Track("Mix", "Show", "Pod", "Huge", podcast: true, size: 3 * 1024 * 1024)
                 .Track("Mix", "Show", "Pod", "Old", podcast: true, daysOld: 10)
                 .Track("Mix", "Show", "Pod", "Heard", podcast: true, played: 1);
                ITunesBridge bridge = w.Bridge();
                // Runs a collection and joins the names from its private mediaFiles list.
                Func<Settings, string> collect = s => string.Join(",", World.Field<List<ITunesMediaFile>>(w.Collect(bridge, s), "mediaFiles").Select(f => f.FileName));

                Settings limits = new Settings(new List<string> { "Mix" }, 10, 2, 30, 2, 7, false, false, false);
                Assert.Equal("Short.wav,Fresh.wav", collect(limits));
                // With these limits the cloud track is not collected at all, not even into the
                // cloud list.
                Assert.Empty(World.Field<List<MediaFile>>(w.Collect(bridge, limits), "mediaFilesCloud"));

                Settings none = World.Settings("Mix");
                // With no limits every file track is collected in playlist order, and Cloud only
                // goes into the cloud list, named without an extension because it has no location.
                Assert.Equal("Short.wav,Long.wav,Big.wav,Fresh.wav,Lengthy.wav,Huge.wav,Old.wav,Heard.wav", collect(none));
                Assert.Equal("Cloud", World.Field<List<MediaFile>>(w.Collect(bridge, none), "mediaFilesCloud").Single().FileName);

                // TrackFinder called directly splits the tracks just as the full collection does.
                TrackFinder finder = new TrackFinder(bridge, new SyncFilters(limits), limits);
                finder.FindiTunesMedia(limits.PlaylistNames);
                Assert.Equal("Short.wav,Fresh.wav", string.Join(",", finder.GetiTunesMedia().Select(f => f.FileName)));
                Assert.Empty(finder.GetMediaInCloud());
                finder = new TrackFinder(bridge, new SyncFilters(none), none);
                finder.FindiTunesMedia(none.PlaylistNames);
                Assert.Equal("Cloud", finder.GetMediaInCloud().Single().FileName);
            }
        }

        [Fact]
        public void FreeVersionCollectsAtMostAHundredFiles()
        {
            using (World w = new World())
            {
                for (int i = 0; i < 105; i++)
                    w.Track("All", "Ann", "A", "T" + i, size: 1);
                // The cap is tied to the licence value, so the test first checks that it is 0.
                Assert.Equal(0, Env.Instance.License);
                // Of 105 one-byte tracks, only 100 are collected.
                Assert.Equal(100, World.Field<List<ITunesMediaFile>>(w.Collect(w.Bridge(), World.Settings("All")), "mediaFiles").Count);
            }
        }

        [Fact]
        public void DeviceWithoutSpaceRefusesTheFile()
        {
            // The device has room for one of these tracks but not for two.
            using (World w = new World(capacity: 150))
            {
                w.Track("Road", "Ann", "A", "One").Track("Road", "Ann", "A", "Two");
                MediaRefusedExcep e = Assert.Throws<MediaRefusedExcep>(() => w.Synchronizer(w.Bridge(), World.Settings("Road"), new Mediator()).sync());
                // The refusal carries the device's reason text, and the file already sent stays on
                // the device.
                Assert.Equal("lowspace", e.Message);
                Assert.True(File.Exists(w.OnDevice("Ann/A/One.wav")));
                Assert.False(File.Exists(w.OnDevice("Ann/A/Two.wav")));
            }
        }

        [Fact]
        public void NoDeviceAtThePortFailsTheSyncAsAConnectionFailure()
        {
            using (World w = new World())
            {
                w.Track("Road", "Ann", "A", "One");
                // Disposing the device leaves nothing listening at its port.
                w.Device.Dispose();
                SyncManager manager = new SyncManager(w.Bridge(), w.Db, World.Settings("Road"), w.Transfer, null);
                System.ComponentModel.DoWorkEventArgs e = new System.ComponentModel.DoWorkEventArgs(null);
                // startSyncing does not throw: it puts the failure into e.Result, and the form
                // passed in is null here.
                manager.startSyncing(World.Worker(), e);
                SyncManager.SyncResultDetail result = (SyncManager.SyncResultDetail)e.Result;
                Assert.Equal(SyncManager.SyncResult.FAILED, result.result);
                Assert.Equal(SyncManager.SyncFailReason.MEDIA_CONNECT_FAIL, result.cause);
                Assert.IsType<MediaConnectExcep>(result.e);
            }
        }

        [Fact]
        public void ChangedSyncLocationAnsweredNoAndCancelStopTheSync()
        {
            using (World w = new World())
            {
                w.Track("Road", "Ann", "A", "One").Track("Road", "Ann", "A", "Two");
                ITunesBridge bridge = w.Bridge();

                var worker = World.Worker();
                // Cancels as soon as the first file's done message arrives, so the sync stops
                // before Two is sent.
                worker.ProgressChanged += (s, e) => { if (((string)e.UserState).StartsWith("Done syncing")) worker.CancelAsync(); };
                Assert.Throws<Synchronizer.SyncCancelledExcep>(() => w.Synchronizer(bridge, World.Settings("Road"), new Mediator(), worker).sync());
                Assert.True(File.Exists(w.OnDevice("Ann/A/One.wav")));
                Assert.False(File.Exists(w.OnDevice("Ann/A/Two.wav")));

                // The stored sync location no longer matches the device's.
                w.Db.ExecuteNonQuery("update devices set synclocation = 'elsewhere'");
                // Message false answers No to the question about the changed location.
                Mediator no = new Mediator { Message = false };
                Assert.Throws<Synchronizer.SyncCancelledExcep>(() => w.Synchronizer(bridge, World.Settings("Road"), no).sync());
                // The sync stops before any plan is made, and the stored location is left as it
                // was.
                Assert.Null(no.Plan);
                Assert.Equal("elsewhere", w.Db.GetDataTable("select synclocation from devices").Rows[0][0]);
            }
        }
    }
}
