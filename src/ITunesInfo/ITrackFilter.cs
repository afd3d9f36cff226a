/*
 * Declares yes-or-no tests that decide whether a podcast or track passes limits on length, size
 * and similar measures.
 */
namespace ITunesInfo {
    public interface ITrackFilter {
        bool PodCastPassesLength(int length);
        bool PodCastPassesSize(int size);
        bool PodCastPassesDays(int days);
        bool PodCastPassesPlayCount(int playCount);
        bool TrackPassesLength(int length);
        bool TrackPassesSize(int length);
    }
}
