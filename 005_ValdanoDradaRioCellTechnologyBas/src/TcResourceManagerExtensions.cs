/*
 * Turns a value into a display string through a resource whose key is built from a template.
 */
using System.Resources;

namespace Valdano.DradaRio.Cell.TechnologyBase
{
    public static class TcResourceManagerExtensions
    {
        public static string GetDisplayName(this ResourceManager resourceManager, string template, object value)
        {
            // For example, template "Axis_{0}" with value X looks up key Axis_X; a found resource
            // is then used as a format string for the value.
            string stringPattern = resourceManager.GetString(string.Format(template, value));
            if (stringPattern == null)
            {
                return value.ToString();
            }
            return string.Format(stringPattern, value);
        }
    }
}
