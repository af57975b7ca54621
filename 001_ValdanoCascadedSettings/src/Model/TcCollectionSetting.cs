/*
 * Named setting holding an ordered list of item settings; the constructor copies the given
 * sequence with ToList, and Accept dispatches to the visitor's collection overload.
 */
using System.Collections.Generic;
using System.Linq;

namespace Valdano.CascadedSettings.Model
{
    public class TcCollectionSetting : TiSetting
    {
        public TcCollectionSetting(string name, IEnumerable<TiSetting> values)
        {
            Name = name;
            Values = values.ToList();
        }

        public IReadOnlyCollection<TiSetting> Values { get; }

        public string Name { get; }

        public void Accept(TiSettingVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
