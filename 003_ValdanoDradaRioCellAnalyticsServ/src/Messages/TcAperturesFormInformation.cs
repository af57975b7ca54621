/*
 * Carries the chosen aperture profile form. StringEnumConverter writes it by name, e.g.
 * "SimpleUseMinZ" rather than 1.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcAperturesFormInformation
    {
        public enum TeApertureProfileForm
        {
            Simple,
            SimpleUseMinZ,
            Offset
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public TeApertureProfileForm ProfileForm { get; set; }
    }
}
