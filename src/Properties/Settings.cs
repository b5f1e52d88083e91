/*
 * Keeps the user's account, folder, activation, statistics, render-start, tree-detail and
 * render-priority values as user-scoped settings. Each property reads and writes through the base
 * class's string-keyed indexer and casts to its declared type. All callers share one synchronized
 * instance reached through Default. A setter only changes the in-memory value: Reload throws away
 * changes that were never saved and rereads the stored ones.
 */
using System.Configuration;

namespace OctaneUI.Properties
{
    /// <summary>
    /// The user's settings, kept between starts by the application settings provider.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so its indexer can be used from several threads. The
        /// instance is created once, when the type is first used.
        /// </summary>
        static Settings _default = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return _default; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LiveAccount
        {
            // The indexer key must match the property name exactly. Any other key throws
            // SettingsPropertyNotFoundException.
            get { return (string)this["LiveAccount"]; }
            set { this["LiveAccount"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LivePassword
        {
            get { return (string)this["LivePassword"]; }
            set { this["LivePassword"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastRenderPassDirectory
        {
            get { return (string)this["LastRenderPassDirectory"]; }
            set { this["LastRenderPassDirectory"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string BaseVideoDirectory
        {
            get { return (string)this["BaseVideoDirectory"]; }
            set { this["BaseVideoDirectory"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Activated
        {
            // The provider converts the default text False to a bool, so the unboxing cast
            // receives a real bool.
            get { return (bool)this["Activated"]; }
            set { this["Activated"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AllowStatisticsCollection
        {
            get { return (bool)this["AllowStatisticsCollection"]; }
            set { this["AllowStatisticsCollection"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AutoStartRender
        {
            get { return (bool)this["AutoStartRender"]; }
            set { this["AutoStartRender"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool HighResTrees
        {
            get { return (bool)this["HighResTrees"]; }
            set { this["HighResTrees"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int RenderPriority
        {
            // The priority is kept as a plain int with a default of 0. The tests compare it with
            // the engine's priority enum cast to int.
            get { return (int)this["RenderPriority"]; }
            set { this["RenderPriority"] = value; }
        }
    }
}
