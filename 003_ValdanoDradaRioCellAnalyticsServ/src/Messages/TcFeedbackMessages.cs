/*
 * Sends detailed user feedback: mode, title, description, module, and whether the problem appeared
 * after the last update or blocks work. The message constructor passes all six values unchanged
 * into an immutable TcFeedbackDetails, which is serialized under FeedbackDetails.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcFeedbackDetails
    {
        public TcFeedbackDetails(string feedbackMode,string title, string description, string module, bool problemOccuredAfterLastUpdate, bool problemImpedesWork)
        {
            FeedbackMode = feedbackMode;
            Title = title;
            Description = description;
            Module = module;
            ProblemOccuredAfterLastUpdate = problemOccuredAfterLastUpdate;
            ProblemImpedesWork = problemImpedesWork;
        }

        public string FeedbackMode { get; }
        public string Title { get; }
        public string Description { get; }
        public string Module { get; }
        public bool ProblemOccuredAfterLastUpdate { get; }
        public bool ProblemImpedesWork { get; }
    }

    public class TcFeedbackDetailsMessage : TcAnalyticsMessage
    {
        public TcFeedbackDetailsMessage(string feedbackMode, string title, string description, string module, bool problemOccuredAfterLastUpdate, bool problemImpedesWork)
        {
            FeedbackDetails = new TcFeedbackDetails(feedbackMode, title, description, module, problemOccuredAfterLastUpdate, problemImpedesWork);
        }

        public TcFeedbackDetails FeedbackDetails { get; }

        /// <summary>
        /// Stored in a backing field set once per instance rather than computed on each read, but
        /// it yields the same constant value.
        /// </summary>
        public override string Type { get; } = TcAnalyticsConstants.MessageTypes.FEEDBACK_DETAILS;
    }
}
