namespace Valdano.CascadedSettings.Sources
{
    /// <summary>
    /// The inteface used to read the settings from the source. 
    /// </summary>
    public interface TiSettingReader
    {
        /// <summary>
        /// Typed read by path, as passed to version converters.
        /// </summary>
        T Get<T>(params string[] path);
    }
}
