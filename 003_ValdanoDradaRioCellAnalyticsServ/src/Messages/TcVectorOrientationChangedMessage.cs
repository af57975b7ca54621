/*
 * Message for a vector orientation change, typed VECTOR_ORIENTATION_ACTION. A nested immutable
 * class carries the move type, coordinate system, axis name and axis value. The outer property has
 * a public setter, so the whole information object can be swapped after construction.
 */
using System;
using Valdano.DradaRio.Cell.AnalyticsServiceCommunication;
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcVectorOrientationChangedMessage : TcAnalyticsMessage
    {
        public TcVectorOrientationChangedMessage(
            string coordinateSystem,
            string axisName,
            double axisValue,
            string moveType)
        {
            // The outer constructor takes coordinate system first, but the nested one takes move
            // type first, so the arguments are reordered here.
            VectorOrientationInformation = new TcVectorOrientationInformation(moveType, coordinateSystem, axisName, axisValue);
        }

        public TcVectorOrientationInformation VectorOrientationInformation { get; set; }

        public override string Type =>
            TcAnalyticsConstants.MessageTypes.VECTOR_ORIENTATION_ACTION;

        public class TcVectorOrientationInformation
        {
            public TcVectorOrientationInformation(
                string moveType,
                string coordinateSystem,
                string axisName,
                double axisValue)
            {
                MoveType = moveType;
                CoordinateSystem = coordinateSystem;
                AxisName = axisName;
                // Only the magnitude is kept: -15.5 and 15.5 both store 15.5, so the direction
                // sign is lost.
                AxisValue = Math.Abs(axisValue);
            }

            public string MoveType { get; }

            public string CoordinateSystem { get; }

            public string AxisName { get; }

            public double AxisValue { get; }
        }
    }
}
