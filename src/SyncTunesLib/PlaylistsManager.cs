/*
 * Writes iTunes playlists as M3U files into one working directory. The constructor wraps each
 * playlist in a writer and turns its name into a file name. writeInPlayLists then has each writer
 * append to its file. Writing appends, so RemoveExistingPlaylists should run first, or tracks from
 * an earlier run stay in the file and repeat.
 */
using System;
using System.Collections.Generic;
using ITunesInfo;
using System.Collections.ObjectModel;
using System.IO;

namespace SyncTunesLib
{
    class PlaylistsManager
    {
        private string strWorkingDir = "";
        private List<PlayListWritable> playlists = new List<PlayListWritable>();

        public PlaylistsManager(List<ITunesPlaylist> lists, string strWorkingDir)
        {
            this.strWorkingDir = strWorkingDir;
            foreach (ITunesPlaylist ip in lists)
            {
                this.playlists.Add(new PlayListWritable(ip, strWorkingDir));
            }
        }

        public void RemoveExistingPlaylists()
        {
            string searchPattern = "*.m3u";
            // Finds only files directly in the working directory, not in subfolders.
            string[] plist = Directory.GetFiles(this.strWorkingDir, searchPattern);
            foreach (string f in plist)
            {
                File.Delete(f);
            }
        }

        public void writeInPlayLists()
        {
            foreach (PlayListWritable pl in this.playlists)
            {
                pl.writeToDisk();
            }
        }

        /// <summary>
        /// Two playlists whose names turn into the same file name share one path, so duplicates are
        /// skipped. Both writers still append into that one file.
        /// </summary>
        public ReadOnlyCollection<string> GetFullPlaylistNames()
        {
            List<string> names = new List<string>();
            foreach (PlayListWritable pw in this.playlists)
            {
                if (!names.Contains(pw.FullName))
                {
                    names.Add(pw.FullName);
                }
            }
            return names.AsReadOnly();
        }

        /// <summary>
        /// Drops the writers, so later calls to writeInPlayLists write nothing.
        /// </summary>
        public void free()
        {
            this.playlists.Clear();
        }

        private class PlayListWritable
        {
            private ITunesPlaylist playList;
            private string name = "";
            private string store = "";

            public PlayListWritable(ITunesPlaylist playList, string strStoreDir)
            {
                this.playList = playList;
                // The file name comes from the playlist name after Utils.prepareForFileName has
                // processed it, so FullName can differ from the name shown in iTunes.
                this.name = Utils.prepareForFileName(playList.Name);
                this.store = strStoreDir;
            }

            public string Name
            {
                get { return this.name; }
            }
            public string FullName
            {
                get { return Path.Combine(store, this.Name + ".m3u"); }
            }

            public void writeToDisk()
            {
                this.write();
            }

            private void write()
            {
                StreamWriter sw = null;
                // The "#EXTM3U" header is written only when the file is new. An existing file is
                // appended to without a second header.
                if (!File.Exists(this.FullName))
                {
                    sw = File.CreateText(this.FullName);
                    sw.WriteLine("#EXTM3U");
                    sw.Flush();
                    sw.Close();
                }
                using (sw = File.AppendText(this.FullName))
                {
                    // Members are read from index 1 up to and including MembersMaxIndex. For
                    // example, a maximum of 3 reads indices 1, 2 and 3. A null member is skipped,
                    // and each written line is the file's TargetFile.
                    for (int max = this.playList.MembersMaxIndex, i = 1; i <= max; i++)
                    {
                        ITunesMediaFile mf = this.playList.getMemberAtIndex(i);
                        if (mf != null)
                        {
                            sw.WriteLine(mf.TargetFile);
                        }
                    }
                    sw.Flush();
                    sw.Close();
                }
            }
        }
    }
}
