/*
 * Reads and writes the analytics strategy at the settings path Services/AnalyticsStrategy. Reading
 * passes None as the default.
 */
using Valdano.CascadedSettings;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication
{
    public static class TcAnalyticsSettingsExtensions
    {
        public static TeAnalyticsStrategy GetAnalyticsStrategy(this TiSettings settings)
        {
            return settings.Get(new[] { "Services", "AnalyticsStrategy" }, TeAnalyticsStrategy.None);
        }

        public static void SetAnalyticsStrategy(this TiSettingsWritable settings, string context, TeAnalyticsStrategy value)
        {
            string[] path = { "Services", "AnalyticsStrategy" };
            // Null when no setting exists, so the first call always writes. An existing equal
            // value skips Set, and a different one is overwritten in the given context.
            TeAnalyticsStrategy? oldValue = settings.HasSetting(path) ? settings.Get<TeAnalyticsStrategy>(path) : (TeAnalyticsStrategy?)null;
            // update setting only when necessary
            if (oldValue == null || !oldValue.Equals(value))
            {
                settings.Set(context, value, path);
            }
        }
    }
}
