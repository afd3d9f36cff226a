// Stand-in for the iTunes COM type library: the enums, delegates and interfaces the program uses.
using System;
using System.Collections.Generic;

namespace iTunesLib {
    /// <summary>
    /// Unlike the iTunes type library, whose playlist and track kinds begin with an Unknown value
    /// and hold more kinds, these two enums list only what this stub produces.
    /// </summary>
    public enum ITSourceKind {
        ITSourceKindUnknown, ITSourceKindLibrary, ITSourceKindIPod, ITSourceKindRadioTuner,
        ITSourceKindSharedLibrary, ITSourceKindDevice
    }
    public enum ITPlaylistKind { ITPlaylistKindUser }
    public enum ITTrackKind { ITTrackKindFile, ITTrackKindCD, ITTrackKindSharedLibrary }
    public enum ITArtworkFormat { ITArtworkFormatUnknown, ITArtworkFormatJPEG, ITArtworkFormatPNG, ITArtworkFormatBMP }
    public enum ITCOMDisabledReason { ITCOMDisabledReasonOther, ITCOMDisabledReasonDialog }

    public delegate void COMCallsDisabledHandler(ITCOMDisabledReason reason);
    public delegate void COMCallsEnabledHandler();
    public delegate void QuittingHandler();

    public interface IITSource {
        ITSourceKind Kind { get; }
        IEnumerable<IITPlaylist> Playlists { get; }
    }

    public interface IITPlaylist {
        string Name { get; }
        ITPlaylistKind Kind { get; }
        IEnumerable<IITTrack> Tracks { get; }
    }

    public interface IITTrack {
        ITTrackKind Kind { get; }
        string Name { get; }
        string Artist { get; }
        string Album { get; }
    }

    public interface IITFileOrCDTrack : IITTrack {
        string AlbumArtist { get; }
        string Location { get; }
        int Size { get; }
        int Duration { get; }
        bool Podcast { get; }
        DateTime DateAdded { get; }
        int PlayedCount { get; }
        int PlayOrderIndex { get; }
        IEnumerable<IITPlaylist> Playlists { get; }
        IEnumerable<IITArtwork> Artwork { get; }
    }

    public interface IITArtwork {
        ITArtworkFormat Format { get; }
        void SaveArtworkToFile(string path);
    }
}
