/*
 * Records a playlist's name and a map from play-order index to media file, so that the playlist
 * order can be read back by index. Equality uses the name only, which lets TrackFinder merge
 * playlists that share a name.
 */
using System;
using System.Collections.Generic;
using iTunesLib;

namespace ITunesInfo
{
    public class ITunesPlaylist
    {
        private string name;
        /// <summary>
        /// Highest key stored so far, starting at zero; used to place a member whose play-order
        /// index is already taken.
        /// </summary>
        private int maxIndex;

        Dictionary<int, ITunesMediaFile> members = new Dictionary<int, ITunesMediaFile>();


        public string Name
        {
            get{return this.name;}
        }

        public int MembersMaxIndex
        {
            get{return this.maxIndex;}
        }

        public ITunesPlaylist(iTunesLib.IITPlaylist playlist)
        {
            this.name = playlist.Name;
        }

        public override bool Equals(object ob)
        {
            if (ob == null)
                return false;
            if (ob.GetType() != this.GetType())
                return false;
            ITunesPlaylist it = (ITunesPlaylist)ob;
            if (it.name.Equals(this.name))
                return true;
            return false;
        }
        /// <summary>
        /// Skips a file already stored under any key, comparing by target path. When the key is
        /// taken, the file goes to maxIndex+1: with keys 1 and 2 taken, a new file at 1 is stored
        /// at 3 and maxIndex becomes 3.
        /// </summary>
        internal void addMember(int indexInList, ITunesMediaFile mf)
        {
            
            if (members.ContainsValue(mf) == false)
            {                
                if (members.ContainsKey(indexInList) == false)
                {
                    members.Add(indexInList, mf);
                }
                else
                {
                    indexInList = maxIndex + 1;
                    members.Add(indexInList, mf);
                }
                if (indexInList >  maxIndex)
                    maxIndex = indexInList;
            }
        }

        /// <summary>
        /// Returns null for keys never added, because the keys can have gaps.
        /// </summary>
        public ITunesMediaFile getMemberAtIndex(int index)
        {
            ITunesMediaFile mf = null;
            if (members.TryGetValue(index, out mf))
            {
                return mf;
            }
            return null;
        }

    }
}
