/*
 * Holds the XML attribute name that both the XML writer and the XML reader use for a complex
 * setting's version.
 */
namespace Valdano.CascadedSettings.Sources.Xml
{
    public class TcConstants
    {
        public const string XML_VERSION_ATTRIBUTE = "version";
    }
}
