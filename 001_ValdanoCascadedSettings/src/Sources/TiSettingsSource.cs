/*
 * Contract for a settings store: read the whole tree into a root, and write one back.
 */
using Valdano.CascadedSettings.Model;

namespace Valdano.CascadedSettings.Sources
{
    public interface TiSettingsSource
    {
        TcSettingsRoot ReadSettings();

        void WriteSettings(TcSettingsRoot settings);
    }
}
