/*
 * Builds the real main window over a World's library file and database, then drives it by
 * reflection on its private fields and handlers. The tests check how playlists are listed and
 * checked, the sync limits read from the filter controls, the close flag after a failed sync, and
 * the synced-media tab. Open writes the library, ends any running itunes process, moves into the
 * World's folder and points web requests at a local port found free before it constructs the
 * window, so each window starts its own iTunes. Tests that change the shared Settings.Default
 * reload it afterwards.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using SyncTunesLib;
using Xunit;

namespace SyncTunes.Tests
{
    /// <summary>
    /// The main window built as Program.Main builds it, over a world's library and database.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Ends the iTunes stand-in, so that the window's start finds no iTunes showing a dialog.
        /// </summary>
        internal static void StopITunes()
        {
            // Kills every process named itunes, the name iTunesAppClass searches for before it
            // starts one of its own.
            foreach (Process p in Process.GetProcessesByName("itunes"))
            {
                p.Kill();
                // A process that is still exiting could still be found by name, and the new window
                // would then attach to it and see it quit.
                p.WaitForExit();
            }
        }

        internal static FormMain Open(World w)
        {
            // Writes the World's tracks out as the library file before the window reads it.
            w.Library();
            StopITunes();
            // Relative paths the window uses then resolve inside the World's folder.
            Environment.CurrentDirectory = w.Dir;
            // The port was free when FreePort released it, so the window's web requests go through
            // a proxy at a port that nothing here serves.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ProgramTests.FreePort());
            return new FormMain();
        }

        private static T Get<T>(FormMain form, string name)
        {
            return World.Field<T>(form, name);
        }

        private static void Set(FormMain form, string name, object value)
        {
            // GetField returns null for a wrong name, so a misspelled field fails here with a
            // NullReferenceException rather than with an assertion.
            typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        private static object Call(FormMain form, string name, params object[] args)
        {
            // Invoke wraps any exception the method throws in a TargetInvocationException, which
            // is why the close test expects that type.
            return typeof(FormMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private static string[] Checked(FormMain form)
        {
            // The checked items are cast to string, so the list holds playlist names.
            return Get<CheckedListBox>(form, "checkedListBox_Playlists").CheckedItems.Cast<string>().ToArray();
        }

        [Fact]
        public void StartListsThePlaylistsAndRechecksTheLastSynced()
        {
            using (World w = new World())
            {
                w.Track("Road", "Ann", "A", "One").Track("Chill", "Ann", "A", "Two");
                // Sets the last synced playlists in memory only; the window reads them when it
                // starts.
                SyncTunesLib.Properties.Settings.Default.PlayLists = new StringCollection { "Chill" };
                using (FormMain form = Open(w))
                {
                    Assert.Equal(new[] { "Road", "Chill" }, Get<CheckedListBox>(form, "checkedListBox_Playlists").Items.Cast<string>());
                    Assert.Equal(new[] { "Chill" }, Checked(form));
                }
                // Reload discards the unsaved PlayLists change, so later tests see the stored
                // settings.
                SyncTunesLib.Properties.Settings.Default.Reload();
            }
        }

        [Fact]
        public void FreeVersionKeepsOnePlaylistCheckedAndRefreshKeepsItByName()
        {
            using (World w = new World())
            {
                w.Track("Road", "Ann", "A", "One").Track("Chill", "Ann", "A", "Two").Track("Jazz", "Ann", "A", "Three");
                using (FormMain form = Open(w))
                {
                    CheckedListBox list = Get<CheckedListBox>(form, "checkedListBox_Playlists");
                    // Checking Road and then Jazz leaves only Jazz checked: checking a second
                    // playlist unchecks the first, and the label counts one.
                    list.SetItemChecked(0, true);
                    list.SetItemChecked(2, true);
                    Assert.Equal(new[] { "Jazz" }, Checked(form));
                    Assert.Equal("1 Playlists selected", Get<Label>(form, "label_SelectionCount").Text);
                    // Adds Rock and rewrites the library file, which iTunesAppClass reads again
                    // because the file has been written since its last read.
                    w.Track("Rock", "Ann", "A", "Four").Library();
                    Call(form, "btn_RefreshPlaylists", null, EventArgs.Empty);
                    Assert.Equal(new[] { "Road", "Chill", "Jazz", "Rock" }, list.Items.Cast<string>());
                    // After the refresh Jazz is still checked, found by its name rather than by
                    // its old position.
                    Assert.Equal(new[] { "Jazz" }, Checked(form));
                }
            }
        }

        [Fact]
        public void FilterControlsGiveTheSyncItsLimits()
        {
            using (World w = new World())
            {
                w.Track("Road", "Ann", "A", "One");
                using (FormMain form = Open(w))
                {
                    Get<CheckBox>(form, "checkBox_DontCopyMusicLength").Checked = true;
                    Get<NumericUpDown>(form, "numericUpDown_MaxMusicLength").Value = 7;
                    Get<CheckBox>(form, "checkBox_DontCopyPodcastOlder").Checked = true;
                    Get<NumericUpDown>(form, "numericUpDown_MaxPodcastDays").Value = 3;
                    // With the podcast-size box unchecked, getSettings gives -1 instead of the
                    // control's value.
                    Get<CheckBox>(form, "checkBox_DontCopyPodcastSize").Checked = false;
                    Get<CheckBox>(form, "checkBox_DontCopyPodcastPlayed").Checked = true;
                    // getSettings is reached by reflection and turns the controls into a Settings
                    // value.
                    Settings settings = (Settings)Call(form, "getSettings");
                    Assert.Equal(7, settings.MaxMusicLength);
                    Assert.Equal(3, settings.MaxPodcastDays);
                    Assert.Equal(-1, settings.MaxPodcastSize);
                    Assert.False(settings.SyncPlayedPodcast);
                }
                SyncTunesLib.Properties.Settings.Default.Reload();
            }
        }

        [Fact]
        public void ASyncThatThrowsStillLetsTheWindowClose()
        {
            using (World w = new World())
            {
                w.Track("Road", "Ann", "A", "One");
                using (FormMain form = Open(w))
                {
                    // Dropping the devices table makes the sync fail inside workerDoWork.
                    w.Db.ExecuteNonQuery("drop table devices");
                    // Replaces the window's sync manager with one over the World's database and
                    // transfer and the Road settings, so workerDoWork runs this one.
                    Set(form, "syncManager", new SyncTunesLib.SyncManagement.SyncManager(Get<ITunesInfo.ITunesBridge>(form, "itunesBridge"), w.Db, World.Settings("Road"), w.Transfer, form));
                    // The flag starts false, so the assertion below proves workerDoWork set it
                    // even though the sync threw.
                    Set(form, "readyToClose", false);
                    Assert.Throws<TargetInvocationException>(() => Call(form, "workerDoWork", World.Worker(), new System.ComponentModel.DoWorkEventArgs(false)));
                    Assert.True(Get<bool>(form, "readyToClose"));
                }
            }
        }

        [Fact]
        public void SyncedMediaListsTheDeviceFilesUntilTheCacheIsCleared()
        {
            using (World w = new World())
            {
                w.Track("Road", "Ann", "A", "One");
                // Two records belong to phone and one to tablet, so the tab for phone should show
                // two files.
                w.Db.insertMediaRecord("phone", "Ann", "A", "One.wav", "Ann/A/One.wav", 0);
                w.Db.insertMediaRecord("phone", "Bob", "B", "Two.wav", "Bob/B/Two.wav", 0);
                w.Db.insertMediaRecord("tablet", "Bob", "B", "Two.wav", "Bob/B/Two.wav", 0);
                using (FormMain form = Open(w))
                {
                    // Makes phone the connected device, whose records the tab lists.
                    Set(form, "serverInfo", new ConnectionForm.ServerConnectInfo { DeviceId = "phone", Name = "Phone", SyncLocation = "/music" });
                    ListView rows = World.Field<ListView>(Get<MediaFilesPanel>(form, "mediaFilesPanel"), "listViewMedia");
                    // RefreshSyncedMediaTab returns the count as a long; the third column of each
                    // row holds the file name.
                    Assert.Equal(2L, Call(form, "RefreshSyncedMediaTab"));
                    Assert.Equal(new[] { "One.wav", "Two.wav" }, rows.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                    Assert.StartsWith("2 files already synchronized with Phone", Get<RichTextBox>(form, "richTextBox_SyncCount").Text);

                    // Answers the clear-cache confirmation with Yes.
                    using (new Answers(DialogResult.Yes))
                        Call(form, "btnClearCache_Click", null, EventArgs.Empty);
                    Assert.Empty(rows.Items);
                    // Clearing removes only the connected device's records; tablet keeps its one.
                    Assert.Empty(w.Db.GetMediaRecords("phone", -1));
                    Assert.Single(w.Db.GetMediaRecords("tablet", -1));
                }
            }
        }
    }
}
