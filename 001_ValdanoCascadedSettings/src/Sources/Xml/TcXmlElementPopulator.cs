/*
 * Writes a settings tree into XML elements by visiting it. AddToXElement sets the target element,
 * lets the setting dispatch to one overload, then clears the target. A simple setting becomes the
 * element's text. Collection and complex settings add one child element per item, named after that
 * item.
 */
using Valdano.CascadedSettings.Model;
using System.Xml.Linq;

namespace Valdano.CascadedSettings.Sources.Xml
{
    public class TcXmlElementPopulator : TiSettingVisitor
    {
        private XElement mTarget;

        public void AddToXElement(XElement target, TiSetting setting)
        {
            mTarget = target;

            setting.Accept(this);

            mTarget = null;
        }

        void TiSettingVisitor.Visit(TcSimpleSetting simpleSetting)
        {
            mTarget.Add(simpleSetting.Value);
        }

        void TiSettingVisitor.Visit(TcCollectionSetting collectionSetting)
        {
            // A separate populator fills each item, because calling AddToXElement on this instance
            // would reset mTarget to null before the loop adds the item element.
            var xmlPopulator = new TcXmlElementPopulator();

            foreach (var item in collectionSetting.Values)
            {
                var itemElement = new XElement(item.Name);
                xmlPopulator.AddToXElement(itemElement, item);
                // Version 1 is left out, which matches the default of 1 the XML reader assumes
                // when the attribute is absent.
                if (item is TcComplexSetting complexItem && complexItem.Version > 1)
                {
                    itemElement.Add(new XAttribute(TcConstants.XML_VERSION_ATTRIBUTE, complexItem.Version));
                }
                mTarget.Add(itemElement);
            }
        }

        void TiSettingVisitor.Visit(TcComplexSetting complexSetting)
        {
            var xmlPopulator = new TcXmlElementPopulator();

            foreach (var child in complexSetting.Children)
            {
                var childElement = new XElement(child.Name);
                xmlPopulator.AddToXElement(childElement, child);

                if (child is TcComplexSetting complexChildSetting)
                {
                    if (complexChildSetting.Version > 1)
                    {
                        childElement.Add(new XAttribute(TcConstants.XML_VERSION_ATTRIBUTE, complexChildSetting.Version));
                    }
                }

                mTarget.Add(childElement);
            }
        }
    }
}
