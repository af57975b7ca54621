/*
 * Reads and writes a settings tree as an XML document whose root element is named settings, using
 * either a file path or a stream. Reading loads the document, lets the optional converter rewrite
 * it, checks the root name, then maps each top-level element recursively through FromElement.
 * Writing serialises through TcXmlElementPopulator and saves only to a path.
 */
using Valdano.CascadedSettings.Model;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Valdano.CascadedSettings.Sources.Xml
{
    /// <summary>
    /// Loads and stores settings in XML format.
    /// Uses one file per source seems ugly but it allows for per group or even per setting read amd write access in the future
    /// Right now can't find a real use case thourgh.
    /// </summary>
    public class TcXmlSource : TiSettingsSource
    {
        private const String ROOT_ELEMENT = "settings";
        private readonly TiXmlSettingsFileConverter mFileConverter;
        private readonly string mPath;
        /// <summary>
        /// Each constructor sets only one of mPath and mStream, and GetRoot checks the stream
        /// first.
        /// </summary>
        private readonly Stream mStream;

        public TcXmlSource(string path, TiXmlSettingsFileConverter fileConverter = null)
        {
            mPath = path;
            mFileConverter = fileConverter;
        }

        public TcXmlSource(Stream stream, TiXmlSettingsFileConverter fileConverter = null)
        {
            mStream = stream;
            mFileConverter = fileConverter;
        }

        public TcSettingsRoot ReadSettings()
        {
            return new TcSettingsRoot(GetRoot().Elements().Select(e => FromElement(e.Name.ToString(), e)).ToArray());
        }

        public void WriteSettings(TcSettingsRoot settings)
        {
            XElement root = new XElement(ROOT_ELEMENT);
            XDocument document = new XDocument(root);

            TcXmlElementPopulator xmlPopulator = new TcXmlElementPopulator();

            // The top-level settings are written as the children of one complex setting, so they
            // get their version attributes as nested ones do.
            xmlPopulator.AddToXElement(root, new TcComplexSetting(ROOT_ELEMENT, settings.Children.ToArray()));

            // Stream-based sources leave mPath null, so saving them throws NotSupportedException.
            if (string.IsNullOrEmpty(mPath))
            {
                throw new NotSupportedException("Xml settings intialized from a stream do not support saving.");
            }

            var directory = Path.GetDirectoryName(mPath);

            // A bare file name has an empty directory part, so no directory is created for it.
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }

            document.Save(mPath);
        }

        private XElement GetRoot()
        {
            XDocument document;

            if (mStream != null)
            {
                document = XDocument.Load(mStream);
            }
            else
            {
                // A missing file reads as an empty settings document, so ReadSettings then returns
                // a root with no children.
                if (File.Exists(mPath))
                {
                    document = XDocument.Load(mPath);
                }
                else
                {
                    document = new XDocument(new XElement(ROOT_ELEMENT));
                }
            }

            if (mFileConverter != null)
            {
                // The converter runs before the root-name check, so a document with another root
                // still passes if the converter returns one rooted at settings.
                document = mFileConverter.EnsureCorrectVersion(document);
            }

            if (document.Root.Name != ROOT_ELEMENT)
            {
                throw new InvalidDataException("The settings do not appear to be valid.");
            }

            return document.Root;
        }

        public TiSetting FromElement(String name, XElement element)
        {
            // An element without child elements becomes a simple setting even if it has
            // attributes, and its text content becomes the value.
            if (!element.HasElements)
            {
                return new TcSimpleSetting(name, element.Value);
            }

            var childElements = element.Elements().ToList();

            // Repeated child names mark a collection. The item name is the collection name with
            // all trailing 's' characters removed, so "Tools" gives "Tool" and "Class" gives
            // "Cla", and the items' own element names are ignored. Collections get no version. A
            // collection with fewer than two items, or with items of distinct names, reads back as
            // a complex setting.
            if (childElements.ToLookup(e => e.Name).Count != childElements.Count)
            {
                var itemName = name.TrimEnd('s');
                return new TcCollectionSetting(name, element.Elements().Select(e => FromElement(itemName, e)));
            }
            else
            {
                var versionAttribute = element.Attribute(TcConstants.XML_VERSION_ATTRIBUTE);
                var version = 1;
                if (versionAttribute != null)
                {
                    // A missing or non-integer version attribute leaves the version at 1.
                    if (int.TryParse(versionAttribute.Value, out var versionParsed))
                    {
                        version = versionParsed;
                    }
                }
                return new TcComplexSetting(name, version, element.Elements().Select(e => FromElement(e.Name.ToString(), e)).ToArray());
            }
        }
    }
}
