using System;
using System.Collections.ObjectModel;

namespace Valdano.CascadedSettings
{
    /// <summary>
    /// Provides readable access to Settings
    /// </summary>
    public interface TiSettings
    {
        /// <summary>
        /// Gets a setting by a forward-slash separated list of setting-paths with type checking.
        /// </summary>
        /// <typeparam name="T">The type of the setting to read</typeparam>
        /// <param name="path">A setting-path</param>
        /// <param name="context">A setting-context</param>
        T Get<T>(String[] path, String context);

        /// <summary>
        /// Gets a setting by a forward-slash separated list of setting-paths with type checking.
        /// </summary>
        /// <typeparam name="T">The type of the setting to read</typeparam>
        /// <param name="path">A variable length setting path</param>
        T Get<T>(params String[] path);

        /// <summary>
        /// Determines if the given setting path exists.
        /// Always performs a full-stack lookup.
        /// </summary>
        /// <param name="path">A variable length setting path</param>
        bool HasSetting(params String[] path);

        /// <summary>
        /// Determines if the given setting path exists within the given context.
        /// </summary>
        /// <param name="path">A setting-path</param>
        /// <param name="context">A setting-context</param>
        bool HasSetting(String[] path, String context);

        /// <summary>
        /// Raised when settings change; the event arguments describe what changed.
        /// </summary>
        event EventHandler<TcSettingsChangedEventArgs> SettingsChanged;

        /// <summary>
        /// Returns descriptions of the known settings as a read-only list.
        /// </summary>
        ReadOnlyCollection<TcSettingInfo> GetSettingsInfo();
    }
}
