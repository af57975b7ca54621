using System;

namespace Valdano.CascadedSettings
{
    /// <summary>
    ///     Event data for when a setting has changed.
    /// </summary>
    public class TcSettingsChangedEventArgs : EventArgs
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public TcSettingsChangedEventArgs(string path)
        {
            // Holds the path fragments joined with dots, so "Ui" and "Theme" arrive as "Ui.Theme".
            Path = path;
        }

        /// <summary>
        ///     The path of the setting, segmented by dots
        /// </summary>
        public string Path { get; set; }
    }
}
