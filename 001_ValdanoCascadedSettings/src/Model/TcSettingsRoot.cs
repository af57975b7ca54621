/*
 * Unnamed top of a settings tree, whose mutable child list the sources fill.
 */
using System.Collections.Generic;
using System.Linq;

namespace Valdano.CascadedSettings.Model
{
    public class TcSettingsRoot : TiHasChildren
    {
        public List<TiSetting> Children { get; }

        public TcSettingsRoot(params TiSetting[] children)
        {
            Children = children.ToList();
        }
    }
}
