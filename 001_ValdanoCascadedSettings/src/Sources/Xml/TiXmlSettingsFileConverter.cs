using System.Xml.Linq;

namespace Valdano.CascadedSettings.Sources.Xml
{
    /// <summary>
    /// This file gets the settings xml file loaded with XDocument.Load and
    /// is required to ensure that the document is in the correct structure.
    /// </summary>
    public interface TiXmlSettingsFileConverter
    {
        /// <summary>
        /// Returns the document to use; it may be the same instance or a new one, and its root must
        /// be named "settings".
        /// </summary>
        XDocument EnsureCorrectVersion(XDocument document);
    }
}
