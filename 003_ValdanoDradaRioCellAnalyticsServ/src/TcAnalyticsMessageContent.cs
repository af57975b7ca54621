/*
 * Envelope the writer serializes for each message: application name, version and instance, the
 * message type, and the message object itself as content. The JsonProperty names set the
 * snake_case keys used in the sent JSON.
 */
using Newtonsoft.Json;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication
{
    public class TcAnalyticsMessageContent
    {
        [JsonProperty(PropertyName = "application_name")]
        public string ApplicationName { get; set; }

        [JsonProperty(PropertyName = "application_version")]
        public string ApplicationVersion { get; set; }

        [JsonProperty(PropertyName = "application_instance")]
        public string ApplicationInstance { get; set; }

        [JsonProperty(PropertyName = "message_type")]
        public string MessageType { get; set; }

        [JsonProperty(PropertyName = "message_content")]
        public object MessageContent { get; set; }
    }
}
