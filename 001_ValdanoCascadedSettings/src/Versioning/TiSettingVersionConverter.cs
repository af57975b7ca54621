/*
 * Contract for converting a setting between two version numbers, given a TiSettingReader and the
 * setting's path.
 */
using Valdano.CascadedSettings.Sources;
using System.Collections.Generic;

namespace Valdano.CascadedSettings.Versioning
{
    public interface TiSettingVersionConverter
    {
        object Convert(int fromVersion, int toVersion, TiSettingReader reader, IEnumerable<string> path);
    }
}
