namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication.Messages
{
    ///<summary>
    ///Heap of application modules which provides the ability to distunguish the analytic element final use
    ///</summary>
    public enum TeAnalyticsFeedbackApplicationModule
    {
        /// <summary>
        /// Tells which application area an analytics event belongs to.
        /// </summary>
        Cad,
        Cam,
        Fixture,
        Common,
    }
}
