/*
 * Base for analytics messages. The writer sets IsNested and Context and sends Type in the envelope
 * instead.
 */
using Newtonsoft.Json;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public abstract class TcAnalyticsMessage
    {
        [JsonProperty]
        public bool IsNested { get; set; }

        [JsonIgnore]
        public abstract string Type { get; }

        public TcMessageContext Context { get; set; }
    }
}
