namespace Valdano.CascadedSettings
{
    /// <summary>
    ///     Extensions for TcSettings
    /// </summary>
    public static class TcSettingsExtensions
    {
        /// <summary>
        ///     Get value or a default.
        /// </summary>
        public static T Get<T>(this TiSettings settings, string[] path, T defaultValue)
        {
            // The path is looked up twice, once here and once in Get, across every registered
            // context.
            if (settings.HasSetting(path))
            {
                return settings.Get<T>(path);
            }

            // Returned only when no context has the path; a value that exists but fails to convert
            // still throws.
            return defaultValue;
        }

        /// <summary>
        ///     Gets a value for given path, returning the return value of HasSetting
        /// </summary>
        /// <returns>True, if the value was found</returns>
        public static bool TryGet<T>(this TiSettings settings, string[] path, out T value)
        {
            // Same double lookup as the defaulting Get; conversion errors are not caught and still
            // throw.
            if (settings.HasSetting(path))
            {
                value = settings.Get<T>(path);
                return true;
            }

            // On a miss the out value is default(T), which is null for reference types and zero
            // for numbers.
            value = default(T);
            return false;
        }
    }
}
