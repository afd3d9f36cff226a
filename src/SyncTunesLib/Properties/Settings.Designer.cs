namespace SyncTunesLib.Properties {

    /// <summary>
    /// The user's settings, bound to FormMain's controls and saved across starts.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.Specialized.StringCollection PlayLists {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PlayLists"]));
            }
            set {
                this["PlayLists"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HostName {
            get {
                return ((string)(this["HostName"]));
            }
            set {
                this["HostName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4444")]
        public int Port {
            get {
                return ((int)(this["Port"]));
            }
            set {
                this["Port"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public decimal MaxMusicLength {
            get {
                return ((decimal)(this["MaxMusicLength"]));
            }
            set {
                this["MaxMusicLength"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public decimal MaxMusicSize {
            get {
                return ((decimal)(this["MaxMusicSize"]));
            }
            set {
                this["MaxMusicSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public decimal MaxPodcastLength {
            get {
                return ((decimal)(this["MaxPodcastLength"]));
            }
            set {
                this["MaxPodcastLength"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public decimal MaxPodcastSize {
            get {
                return ((decimal)(this["MaxPodcastSize"]));
            }
            set {
                this["MaxPodcastSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public decimal MaxPodcastDays {
            get {
                return ((decimal)(this["MaxPodcastDays"]));
            }
            set {
                this["MaxPodcastDays"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NoSyncMaxMusicLength {
            get {
                return ((bool)(this["NoSyncMaxMusicLength"]));
            }
            set {
                this["NoSyncMaxMusicLength"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NoSyncMaxMusicSize {
            get {
                return ((bool)(this["NoSyncMaxMusicSize"]));
            }
            set {
                this["NoSyncMaxMusicSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NoSyncMaxPodcastLength {
            get {
                return ((bool)(this["NoSyncMaxPodcastLength"]));
            }
            set {
                this["NoSyncMaxPodcastLength"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NoSyncMaxPodcatsSize {
            get {
                return ((bool)(this["NoSyncMaxPodcatsSize"]));
            }
            set {
                this["NoSyncMaxPodcatsSize"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NoSyncMaxPodcastDays {
            get {
                return ((bool)(this["NoSyncMaxPodcastDays"]));
            }
            set {
                this["NoSyncMaxPodcastDays"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NoSyncPodcastPlayed {
            get {
                return ((bool)(this["NoSyncPodcastPlayed"]));
            }
            set {
                this["NoSyncPodcastPlayed"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowCloudWarning {
            get {
                return ((bool)(this["ShowCloudWarning"]));
            }
            set {
                this["ShowCloudWarning"] = value;
            }
        }
    }
}
