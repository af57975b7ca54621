/*
 * User-action message for mirroring a tool path: the plane type and whether the program and zero
 * point are mirrored. The constructor wraps the three values into an immutable
 * TcMirrorToolPathInformation, serialized under MirrorToolPathInformation. The id, type, elapsed
 * time and optional exception go to the base.
 */
using System;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcMirrorToolPathInformation
    {
        public TcMirrorToolPathInformation(string mirrorPlaneType, bool mirrorProgram, bool mirrorZeroPoint)
        {
            MirrorPlaneType = mirrorPlaneType;
            MirrorProgram = mirrorProgram;
            MirrorZeroPoint = mirrorZeroPoint;
        }

        public string MirrorPlaneType { get; }

        public bool MirrorProgram { get; }

        public bool MirrorZeroPoint { get; }
    }

    public class TcMirrorToolPathMessage : TcUserActionMessage
    {
        public TcMirrorToolPathMessage(string mirrorPlaneType, bool mirrorProgram, bool mirrorZeroPoint, string actionId, string actionType, TimeSpan elapsed, Exception exception = null) 
            : base(actionId, actionType, elapsed, exception)
        {
            MirrorToolPathInformation = new TcMirrorToolPathInformation(mirrorPlaneType, mirrorProgram, mirrorZeroPoint);
        }

        public TcMirrorToolPathInformation MirrorToolPathInformation { get; }
    }
}
