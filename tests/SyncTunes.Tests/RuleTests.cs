/*
 * Checks smaller rules: how a handshake reply sets the device and protocol version, how a playlist
 * places tracks by index and writes them as .m3u files, and how addresses and ports are validated.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ITunesInfo;
using iTunesLib;
using SyncTunesLib;
using SyncTunesLib.Media;
using Xunit;

namespace SyncTunes.Tests
{
    public class RuleTests
    {
        [Fact]
        public void ServerVersionFallsBackForOlderDevices()
        {
            // With only the version and package keys there is no device id, so it reads as unknown
            // and the protocol as 1.0.
            Dictionary<string, string> reply = new Dictionary<string, string> { { "versionname", "1.1" }, { "versioncode", "11" }, { "package", "p" } };
            WifiSyncServerVersion oldest = new WifiSyncServerVersion(reply);
            Assert.Equal("unknown", oldest.deviceId);
            Assert.Equal("1.0", oldest.protocolVersion);

            // Once the device keys are present, the protocol version is taken as 1.1, the
            // versionname value.
            reply["deviceid"] = "d";
            reply["devicename"] = "n";
            reply["synclocation"] = "/music";
            reply["extra"] = "";
            Assert.Equal("1.1", new WifiSyncServerVersion(reply).protocolVersion);

            reply["server.protocol.version"] = "2.10";
            // 2.10 ranks above 2.9, so the parts are compared as numbers; compared as text, 2.10
            // would come first.
            Assert.True(new WifiSyncServerVersion(reply).CompareProtocolVersionTo("2.9") > 0);
        }

        [Fact]
        public void PlaylistPlacesFilesByIndexAppendingOnClashes()
        {
            using (World w = new World())
            {
                w.Track("P", "Ann", "A", "One").Track("P", "Ann", "A", "Two").Track("P", "Ann", "A", "Three").Library();
                IITPlaylist source = new iTunesAppClass().Sources[0].Playlists.Single();
                List<ITunesMediaFile> files = source.Tracks.Cast<IITFileOrCDTrack>().Select(t => new ITunesMediaFile(t)).ToList();
                ITunesPlaylist playlist = new ITunesPlaylist(source);
                // One takes index 3; Two asks for 3, finds it taken and goes to 4; One again at 7
                // leaves the highest index at 4; Three takes 1; index 2 stays empty.
                playlist.addMember(3, files[0]);
                playlist.addMember(3, files[1]);
                playlist.addMember(7, files[0]);
                playlist.addMember(1, files[2]);
                Assert.Equal(4, playlist.MembersMaxIndex);
                Assert.Same(files[1], playlist.getMemberAtIndex(4));
                Assert.Null(playlist.getMemberAtIndex(2));

                // A stale playlist that RemoveExistingPlaylists has to delete before the new one
                // is written.
                File.WriteAllText(Path.Combine(w.Dir, "Old.m3u"), "stale");
                PlaylistsManager manager = new PlaylistsManager(new List<ITunesPlaylist> { playlist }, w.Dir);
                manager.RemoveExistingPlaylists();
                manager.writeInPlayLists();
                Assert.Equal(new[] { Path.Combine(w.Dir, "P.m3u") }, Directory.GetFiles(w.Dir, "*.m3u"));
                // Lines follow indexes 1, 3 and 4 with the empty 2 skipped, written as paths
                // relative to the folder.
                Assert.Equal("#EXTM3U\nAnn/A/Three.wav\nAnn/A/One.wav\nAnn/A/Two.wav\n", File.ReadAllText(manager.GetFullPlaylistNames().Single()).Replace("\r", ""));
            }
        }

        [Fact]
        public void AddressAndPortChecks()
        {
            // trimNonDigits drops the text and spaces around the address and keeps the dots inside
            // it.
            Assert.Equal("127.0.0.1", Utils.validIPAddress(Utils.trimNonDigits(" ip:127.0.0.1 ")));
            // An octet over 255 or a name gives an empty string.
            Assert.Equal("", Utils.validIPAddress("300.1.2.3"));
            Assert.Equal("", Utils.validIPAddress("device"));
            Assert.Equal(4444, Utils.validPort("4444"));
            Assert.Equal(50000, Utils.validPort("50000"));
            // 0 and 65536 fall outside the port range and give -1, as does text.
            Assert.Equal(-1, Utils.validPort("0"));
            Assert.Equal(-1, Utils.validPort("65536"));
            Assert.Equal(-1, Utils.validPort("port"));
        }
    }
}
