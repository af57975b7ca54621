/*
 * Records a switch of the active document from one document type to another. The message builds
 * the information object from the two strings and reports DOCUMENT_CHANGE as its type. The writer
 * puts that type into the envelope's message_type, and the information object is serialized as
 * part of the content.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcDocumentChangeInformation
    {
        public TcDocumentChangeInformation(string fromDocumentType, string toDocumentType)
        {
            FromDocumentType = fromDocumentType;
            ToDocumentType = toDocumentType;
        }

        public string FromDocumentType { get; }
        public string ToDocumentType { get; }
    }

    public class TcDocumentChangeMessage : TcAnalyticsMessage
    {
        public TcDocumentChangeMessage(string fromDocumentType, string toDocumentType)
        {
            DocumentChangeInformation = new TcDocumentChangeInformation(fromDocumentType, toDocumentType);
        }

        public TcDocumentChangeInformation DocumentChangeInformation { get; }
        public override string Type => TcAnalyticsConstants.MessageTypes.DOCUMENT_CHANGE;
    }
}
