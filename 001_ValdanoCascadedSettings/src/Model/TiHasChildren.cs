/*
 * Node with a mutable child list, implemented by the root and complex settings.
 */
using System.Collections.Generic;

namespace Valdano.CascadedSettings.Model
{
    public interface TiHasChildren
    {
        List<TiSetting> Children { get; }
    }
}
