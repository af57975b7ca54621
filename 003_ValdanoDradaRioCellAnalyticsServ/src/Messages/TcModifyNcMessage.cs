/*
 * User-action message for NC edits: the changed and total line counts and the stand-alone flag,
 * wrapped in an immutable information object.
 */
using System;

namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcModifyNcInformation
    {
        public TcModifyNcInformation(int numOfChangedLines, int numOfTotalLines,bool isStandAlone)
        {
            NumOfChangedLines = numOfChangedLines;
            NumOfTotalLines = numOfTotalLines;
            IsStandAlone = isStandAlone;
        }

        public int NumOfChangedLines { get; }

        public int NumOfTotalLines { get; }

        public bool IsStandAlone { get; }

        public double PercentChanged
        {
            get
            {
                // Computed on each read and serialized with the counts, e.g. 5 of 200 changed
                // lines give 2.5. The cast to double prevents integer division, which would give
                // 0.
                return (double)NumOfChangedLines / NumOfTotalLines * 100;
            }
        }
    }

    public class TcModifyNcMessage : TcUserActionMessage
    {
        public TcModifyNcMessage(int changedLines, int totalLines,bool isStandAlone, 
            string actionId, string actionType, TimeSpan elapsed, Exception exception = null) : base(actionId, actionType, elapsed, exception)
        {
            ModifyNcInformation = new TcModifyNcInformation(changedLines, totalLines, isStandAlone);
        }

        /// <summary>
        /// Action id constants kept with this message; the constructor does not apply them itself.
        /// </summary>
        public const string IMPORT_ACTION_ID = "ImportLst";
        public const string MODIFY_NC_ID = "ModifyNcText";

        public TcModifyNcInformation ModifyNcInformation { get; }
    }
}
