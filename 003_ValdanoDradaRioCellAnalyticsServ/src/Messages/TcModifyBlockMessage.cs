/*
 * User-action message for modifying blocks: the number of blocks, the lead-in and lead-out
 * strategy names, and the avoid-collision flag. The constructor wraps them into an immutable
 * TcModifyBlockInformation, serialized under ModifyBlockInformation. The action id, type, elapsed
 * time and optional exception go to the base class.
 */
using System;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcModifyBlockInformation
    {
        public TcModifyBlockInformation(int numOfBlocks, string leadInStrategy, string leadOutStrategy, bool avoidCollision)
        {
            NumOfBlocks = numOfBlocks;
            LeadInStrategy = leadInStrategy;
            LeadOutStrategy = leadOutStrategy;
            AvoidCollision = avoidCollision;
        }

        public int NumOfBlocks { get; }

        public string LeadInStrategy { get; }

        public string LeadOutStrategy { get; }

        public bool AvoidCollision { get; }
    }

    public class TcModifyBlockMessage : TcUserActionMessage
    {
        public TcModifyBlockMessage(int numOfBLocks, string leadInStrategy, string leadOutStrategy, bool avoidCollision, 
            string actionId, string actionType, TimeSpan elapsed, Exception exception = null) 
            : base(actionId, actionType, elapsed, exception)
        {
            ModifyBlockInformation = new TcModifyBlockInformation(numOfBLocks, leadInStrategy, leadOutStrategy, avoidCollision);
        }

        public TcModifyBlockInformation ModifyBlockInformation { get; }
    }
}
