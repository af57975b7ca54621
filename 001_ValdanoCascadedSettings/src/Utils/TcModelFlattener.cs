/*
 * Flattens a settings tree into a list of simple settings whose names are dotted paths. Each
 * Flatten call starts a new list in mFlatSettings and visits the children, and the visit overloads
 * append to that list. Nested levels are flattened by fresh flatteners, and their results are
 * prefixed with the parent's name or with a collection index.
 */
using Valdano.CascadedSettings.Model;
using System.Collections.Generic;
using System.Linq;

namespace Valdano.CascadedSettings.Utils
{
    public class TcModelFlattener : TiSettingVisitor
    {
        List<TcSimpleSetting> mFlatSettings;

        void TiSettingVisitor.Visit(TcSimpleSetting simpleSetting)
        {
            mFlatSettings.Add(simpleSetting);
        }

        void TiSettingVisitor.Visit(TcCollectionSetting collectionSetting)
        {
            var items = collectionSetting.Values.ToList();

            for (int i = 0; i < items.Count; i++)
            {
                foreach (var setting in new TcModelFlattener().Flatten(new TcSettingsRoot(items[i])))
                {
                    // The item's own name is dropped and replaced by the index: "Tool.Size" in
                    // collection "Tools" at index 2 becomes "Tools[2].Size", a plain item "Tools[2]".
                    var remainingFragments = setting.Name.Split('.').Skip(1).Select(f => "." + f);
                    var name = $"{collectionSetting.Name}[{i}]{ string.Concat(remainingFragments) }";

                    mFlatSettings.Add(new TcSimpleSetting(name, setting.Value));
                }
            }
        }

        void TiSettingVisitor.Visit(TcComplexSetting complexSetting)
        {
            // A new instance is needed because Flatten replaces mFlatSettings, which would drop
            // what this instance has collected so far.
            var flatChildren = new TcModelFlattener().Flatten(complexSetting);

            foreach (var child in flatChildren)
            {
                // Example: a complex Db holding Server with Port = 5 comes back from the inner
                // flattener as "Server.Port" and is stored here as "Db.Server.Port".
                mFlatSettings.Add(new TcSimpleSetting(complexSetting.Name + "." + child.Name, child.Value));
            }
        }

        public List<TcSimpleSetting> Flatten(TiHasChildren parent)
        {
            mFlatSettings = new List<TcSimpleSetting>();

            foreach (var child in parent.Children)
            {
                child.Accept(this);
            }
            return mFlatSettings;
        }

        public List<TcSimpleSetting> Flatten(TcCollectionSetting collection)
        {
            mFlatSettings = new List<TcSimpleSetting>();

            // Items are visited directly, so they keep their own names and get no index prefix.
            foreach (var child in collection.Values)
            {
                child.Accept(this);
            }

            return mFlatSettings;
        }
    }
}
