/*
 * Reports a move made by the user: context, coordinate system and move type, as strings such as
 * those in MoveContexts and MoveTypes. It derives directly from TcAnalyticsMessage, so it carries
 * no duration or status. Its type is MOVE_ACTION.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcMoveMessage : TcAnalyticsMessage
    {
        public TcMoveMessage(string moveContext, string coordinateSystem, string moveType)
        {
            MoveInformation = new TcMoveInformation(moveContext, coordinateSystem, moveType);
        }

        public TcMoveInformation MoveInformation { get; }
        public override string Type => TcAnalyticsConstants.MessageTypes.MOVE_ACTION;

        public class TcMoveInformation
        {
            public TcMoveInformation(string moveContext, string coordinateSystem, string moveType)
            {
                MoveContext = moveContext;
                CoordinateSystem = coordinateSystem;
                MoveType = moveType;
            }

            public string MoveType { get; }
            public string MoveContext { get; }
            public string CoordinateSystem { get; }
        }
    }
}
