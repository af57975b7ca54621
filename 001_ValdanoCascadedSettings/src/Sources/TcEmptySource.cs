/*
 * Source that always reads an empty settings tree and ignores writes.
 */
using Valdano.CascadedSettings.Model;

namespace Valdano.CascadedSettings.Sources
{
    public class TcEmptySource : TiSettingsSource
    {
        public TcSettingsRoot ReadSettings()
        {
            return new TcSettingsRoot();
        }

        public void WriteSettings(TcSettingsRoot settings)
        {
            //Nothing to write
        }
    }
}
