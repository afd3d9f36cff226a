// Stand-in for the iTunes COM application object: reads the library from a JSON file (again whenever it changes) and
// starts or finds the stand-in iTunes process (stubs/bin/itunes), raising OnQuittingEvent when it ends.
//
// ITUNES_LIBRARY names the JSON file, shaped like this (see example/library.json):
// { "sources": [ { "name": "Library", "kind": "Library",    // kind: an ITSourceKind name without prefix
//     "playlists": [ { "name": "Chill", "tracks": [
//       { "name": "...", "artist": "...", "albumArtist": "...", "album": "...",
//         "kind": "File",                 // File, CD or SharedLibrary (a cloud track, no location)
//         "location": "media/a.wav",      // relative to the JSON file's folder, or absolute
//         "podcast": false, "duration": 200, "dateAdded": "2024-05-01T10:00:00", "playedCount": 0,
//         "artwork": "media/cover.jpg" } ] } ] } ] }   // artwork optional, same path rules
// A track in several playlists is listed in each with the same location. The source name is ignored.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace iTunesLib {
    public class iTunesAppClass {
        private readonly string file;
        private DateTime readAt;
        private List<Source> sources;
        private readonly Process itunes;

        public iTunesAppClass() {
            file = Environment.GetEnvironmentVariable("ITUNES_LIBRARY");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                throw new COMException("iTunes library not found: " + file);
            Read();

            itunes = Process.GetProcesses().FirstOrDefault(x => x.ProcessName.Equals("itunes", StringComparison.OrdinalIgnoreCase));
            if (itunes == null) {
                try {
                    itunes = Process.Start(new ProcessStartInfo("itunes", Process.GetCurrentProcess().Id.ToString()) { UseShellExecute = false });
                } catch (Exception e) {
                    throw new COMException("iTunes could not be started: " + e.Message);
                }
            }
            itunes.EnableRaisingEvents = true;
            itunes.Exited += (s, e) => OnQuittingEvent?.Invoke();
        }

        // Answers from the library file as it is now: read again when it has been written since the last read.
        public IReadOnlyList<IITSource> Sources {
            get {
                if (File.GetLastWriteTimeUtc(file) != readAt)
                    Read();
                return sources;
            }
        }

        // Never raised: the stand-in's calls are always enabled.
        public event COMCallsDisabledHandler OnCOMCallsDisabledEvent { add { } remove { } }
        public event COMCallsEnabledHandler OnCOMCallsEnabledEvent { add { } remove { } }
        public event QuittingHandler OnQuittingEvent;

        internal IEnumerable<Playlist> AllPlaylists => sources.SelectMany(s => s.playlists);

        private void Read() {
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            readAt = File.GetLastWriteTimeUtc(file);
            sources = JsonConvert.DeserializeObject<Library>(File.ReadAllText(file)).sources;
            foreach (Playlist p in AllPlaylists)
                foreach (Track t in p.tracks) {
                    t.playlist = p;
                    t.app = this;
                    t.location = Resolve(dir, t.location);
                    t.artwork = Resolve(dir, t.artwork);
                }
        }

        private static string Resolve(string dir, string path) {
            return string.IsNullOrEmpty(path) ? "" : Path.GetFullPath(Path.Combine(dir, path));
        }
    }

#pragma warning disable CS0649 // fields below are filled by the JSON reader
    [JsonObject(MemberSerialization.OptIn)]
    class Library {
        [JsonProperty] internal List<Source> sources = new List<Source>();
    }

    [JsonObject(MemberSerialization.OptIn)]
    class Source : IITSource {
        [JsonProperty] internal string kind = "Library";
        [JsonProperty] internal List<Playlist> playlists = new List<Playlist>();

        public ITSourceKind Kind => (ITSourceKind)Enum.Parse(typeof(ITSourceKind), "ITSourceKind" + kind, true);
        public IEnumerable<IITPlaylist> Playlists => playlists;
    }

    [JsonObject(MemberSerialization.OptIn)]
    class Playlist : IITPlaylist {
        [JsonProperty] internal string name = "";
        [JsonProperty] internal List<Track> tracks = new List<Track>();

        public string Name => name;
        public ITPlaylistKind Kind => ITPlaylistKind.ITPlaylistKindUser;
        public IEnumerable<IITTrack> Tracks => tracks;
    }

    [JsonObject(MemberSerialization.OptIn)]
    class Track : IITFileOrCDTrack {
        [JsonProperty] internal string name, artist, albumArtist, album, location, artwork;
        [JsonProperty] internal string kind = "File";
        [JsonProperty] internal bool podcast;
        [JsonProperty] internal int duration, playedCount;
        [JsonProperty] internal DateTime dateAdded;
        internal Playlist playlist;
        internal iTunesAppClass app;

        public ITTrackKind Kind => (ITTrackKind)Enum.Parse(typeof(ITTrackKind), "ITTrackKind" + kind, true);
        public string Name => name;
        public string Artist => artist;
        public string AlbumArtist => albumArtist;
        public string Album => album;
        public string Location => location;
        public int Size => File.Exists(location) ? (int)new FileInfo(location).Length : 0;
        public int Duration => duration;
        public bool Podcast => podcast;
        public DateTime DateAdded => dateAdded;
        public int PlayedCount => playedCount;
        public int PlayOrderIndex => playlist.tracks.IndexOf(this) + 1;
        public IEnumerable<IITPlaylist> Playlists => app.AllPlaylists.Where(p => p.tracks.Any(t => t.location == location));
        public IEnumerable<IITArtwork> Artwork => artwork == "" ? new IITArtwork[0] : new IITArtwork[] { new Artwork(artwork) };
    }

    class Artwork : IITArtwork {
        private readonly string path;

        internal Artwork(string path) { this.path = path; }

        public ITArtworkFormat Format {
            get {
                switch (Path.GetExtension(path).ToLowerInvariant()) {
                    case ".jpg": case ".jpeg": return ITArtworkFormat.ITArtworkFormatJPEG;
                    case ".png": return ITArtworkFormat.ITArtworkFormatPNG;
                    case ".bmp": return ITArtworkFormat.ITArtworkFormatBMP;
                    default: return ITArtworkFormat.ITArtworkFormatUnknown;
                }
            }
        }

        public void SaveArtworkToFile(string path) { File.Copy(this.path, path, true); }
    }
}
