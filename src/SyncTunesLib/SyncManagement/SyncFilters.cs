/*
 * Answers pass or fail for a podcast or music track against the limits in Settings. A limit of -1
 * switches that check off. Lengths are compared against minutes times 60 and sizes against
 * megabytes times 1024 times 1024. The settings object is held by reference, so each call sees its
 * current values.
 */
using ITunesInfo;

namespace SyncTunesLib.SyncManagement
{
    public class SyncFilters : ITrackFilter
    {
        private Settings _settings;

        public SyncFilters(Settings appSettings)
        {
            this._settings = appSettings;
        }

        public bool PodCastPassesLength(int length)
        {
            // The comparison is strictly greater than. For example, a limit of 30 gives 1800
            // seconds: 1800 passes and 1801 fails.
            if (_settings.MaxPodcastLength != -1 && length > _settings.MaxPodcastLength * 60)
            {
                return false;
            }
            return true;
        }

        public bool PodCastPassesSize(int size)
        {
            // For example, a limit of 10 gives 10485760 bytes, so a size of 10485761 fails.
            if (_settings.MaxPodcastSize != -1 && size > _settings.MaxPodcastSize * 1024 * 1024)
            {
                return false;
            }
            return true;
        }

        public bool PodCastPassesDays(int days)
        {
            if (_settings.MaxPodcastDays != -1 && days > _settings.MaxPodcastDays)
            {
                return false;
            }
            return true;
        }

        public bool PodCastPassesPlayCount(int playCount)
        {
            // When SyncPlayedPodcast is true every play count passes. Otherwise any play count
            // above zero fails.
            if (!_settings.SyncPlayedPodcast && playCount > 0)
            {
                return false;
            }
            return true;
        }

        public bool TrackPassesLength(int length)
        {
            if (_settings.MaxMusicLength != -1 && length > _settings.MaxMusicLength * 60)
            {
                return false;
            }
            return true;
        }

        public bool TrackPassesSize(int size)
        {
            if (_settings.MaxMusicSize != -1 && size > _settings.MaxMusicSize * 1024 * 1024)
            {
                return false;
            }
            return true;
        }
    }
}
