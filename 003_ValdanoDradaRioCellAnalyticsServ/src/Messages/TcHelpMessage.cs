/*
 * Records a help request: whether it was context-sensitive and which command it concerned.
 * commandName defaults to an empty string rather than null, so the field is still serialized when
 * no command is given.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcHelpInformation
    {
        public bool IsContextSensitiveHelp { set; get; }
        public string CommandName { set; get; }
    }

    public class TcHelpMessage : TcAnalyticsMessage
    {
        public override string Type => TcAnalyticsConstants.MessageTypes.HELP;

        public TcHelpMessage(bool isContextSensitiveHelp, string commandName = "")
        {
            HelpInformation = new TcHelpInformation { IsContextSensitiveHelp = isContextSensitiveHelp, CommandName = commandName };
        }

        public TcHelpInformation HelpInformation { get; private set;}
    }
}
