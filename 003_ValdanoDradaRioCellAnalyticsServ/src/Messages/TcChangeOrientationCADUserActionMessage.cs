/*
 * User-action message carrying CAD orientation-change details. The constructor passes the id,
 * type, elapsed time and any exception to the base and stores the data object as given. The data
 * class records method, selected region and orbital angle. With the writer's settings its enums
 * serialize as numbers.
 */
using System;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcChangeOrientationCADMessage : TcUserActionMessage
    {
        public TcChangeOrientationCADMessage(string actionId, string actionType, TimeSpan elapsed, TcChangeOrientationCADData data, Exception exception = null) 
            : base(actionId, actionType, elapsed, exception)
        {
            ChangeOrientationInfoCAD = data;
        }

        public TcChangeOrientationCADData ChangeOrientationInfoCAD { get; }
    }

    public class TcChangeOrientationCADData
    {
        public enum TeManipulationMethod
        {
            Orbital,
            FreeVector,
            Centralize,
            Interpolate
        }

        public enum TeSelectedRegion
        {
            WholeFeature,
            SubRange,
            Mixed
        }

        public TeManipulationMethod Method { get; set; }

        public TeSelectedRegion Region { get; set; }

        public double OrbitalAngle { get; set; }
    }
}
