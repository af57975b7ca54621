namespace Valdano.CascadedSettings
{
    /// <summary>
    /// Provides writable access to settings
    /// </summary>
    public interface TiSettingsWritable : TiSettings
    {
        /// <summary>
        /// Set the setting with the given path and context
        /// </summary>
        /// <typeparam name="T">The type of the setting</typeparam>
        /// <param name="settingsContext">The context the setting was set in.</param>
        /// <param name="value">The setting value</param>
        /// <param name="path">A variable length setting path</param>
        void Set<T>(string settingsContext, T value, params string[] path);

        /// <summary>
        /// Saves all changes
        /// </summary>
        void Save();
    }
}
