namespace VFD_Setup.Properties
{
    /// <summary>
    /// The user's settings: custom colours, the media playlist and the last media folder.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Mono saves a setting still at its default as empty, which then reads back as "": each
        /// one is set to its own value first.
        /// </summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty property in Properties) this[property.Name] = this[property.Name];
            base.Save();
        }

        /// <summary>The 16 custom colours of the colour pickers, as comma-separated ints.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215,16777215")]
        public string ColorSet
        {
            get
            {
                return ((string)(this["ColorSet"]));
            }
            set
            {
                this["ColorSet"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string playList
        {
            get
            {
                return ((string)(this["playList"]));
            }
            set
            {
                this["playList"] = value;
            }
        }

        /// <summary>The playlist's header line: the columns of the device's media list.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MediaID,FileName,FileSize,FilePath")]
        public string playListTitle
        {
            get
            {
                return ((string)(this["playListTitle"]));
            }
            set
            {
                this["playListTitle"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string mediaOFdPath
        {
            get
            {
                return ((string)(this["mediaOFdPath"]));
            }
            set
            {
                this["mediaOFdPath"] = value;
            }
        }
    }
}
