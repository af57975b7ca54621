/*
 * Carries a user rating: overall, CAD, CAM and fixture scores plus a free-text remark. The message
 * constructor passes the arguments unchanged into an immutable TcFeedbackRating and reports
 * FEEDBACK_RATING as its type. The scores are not range-checked here, so any int reaches the
 * payload as given.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    public class TcFeedbackRating
    {
        public TcFeedbackRating(int overallRating, int cadRating, int camRating, int fixtureRating, string remark)
        {
            OverallRating = overallRating;
            CadRating = cadRating;
            CamRating = camRating;
            FixtureRating = fixtureRating;
            Remark = remark;
        }

        public int OverallRating { get; }
        public int CadRating { get; }
        public int CamRating { get; }
        public int FixtureRating { get; }
        public string Remark { get; }
    }

    public class TcFeedbackRatingMessage : TcAnalyticsMessage
    {
        public TcFeedbackRatingMessage(int overallRating, int cadRating, int camRating, int fixtureRating, string remark)
        {
            FeedbackRating = new TcFeedbackRating(overallRating, cadRating, camRating, fixtureRating, remark);
        }

        public TcFeedbackRating FeedbackRating { get; }

        public override string Type => TcAnalyticsConstants.MessageTypes.FEEDBACK_RATING;
    }
}
