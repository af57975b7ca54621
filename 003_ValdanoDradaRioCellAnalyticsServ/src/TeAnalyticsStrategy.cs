/*
 * Lists three analytics strategies; None, valued zero, is the default.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication
{
    public enum TeAnalyticsStrategy
    {
        None,
        Log,
        Send
    }
}
