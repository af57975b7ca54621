/*
 * Immutable pair of a parameter name and its change text, made from dictionary entries in the
 * setup messages.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcChangedParameter
    {

        public TcChangedParameter(string parameter, string change)
        {
            Parameter = parameter;
            Change = change;
        }

        public string Parameter { get; }

        public string Change { get; }
    }
}
