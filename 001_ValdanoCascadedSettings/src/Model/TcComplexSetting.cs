/*
 * Named setting that groups child settings and carries a version number, which is 1 unless one is
 * passed. The children are copied into a list that stays mutable through Children, and the
 * command-line source adds to that list after construction.
 */
using System.Collections.Generic;
using System.Linq;

namespace Valdano.CascadedSettings.Model
{
    public class TcComplexSetting : TiSetting, TiHasChildren
    {
        public int Version { get; }
        public List<TiSetting> Children { get; }

        public TcComplexSetting(string name, params TiSetting[] children) :
            this(name, 1, children)
        { }

        public TcComplexSetting(string name, int version, params TiSetting[] children)
        {
            Name = name;
            Children = children.ToList();
            Version = version;
        }

        public string Name { get; }

        public void Accept(TiSettingVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
