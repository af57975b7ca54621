/*
 * Returns the direct children of a collection or complex setting through the visitor, while a
 * simple setting throws InvalidOperationException. The result is the setting's own list rather
 * than a copy, and mEnumerable is cleared after each call so no reference is kept.
 */
using Valdano.CascadedSettings.Model;
using System.Collections.Generic;

namespace Valdano.CascadedSettings.Utils
{
    public class TcSettingEnumerator : TiSettingVisitor
    {
        private IEnumerable<TiSetting> mEnumerable;

        public IEnumerable<TiSetting> GetEnumerable(TiSetting source)
        {
            source.Accept(this);
            var result = mEnumerable;

            mEnumerable = null;

            return result;
        }

        void TiSettingVisitor.Visit(TcSimpleSetting simpleSetting)
        {
            throw new System.InvalidOperationException("A simple setting can not be enumerated!");
        }

        void TiSettingVisitor.Visit(TcCollectionSetting collectionSetting)
        {
            mEnumerable = collectionSetting.Values;
        }

        void TiSettingVisitor.Visit(TcComplexSetting complexSetting)
        {
            mEnumerable = complexSetting.Children;
        }
    }
}
