/*
 * Download outcomes; the view model starts at Cancelled and overwrites it.
 */
namespace Valdano.DradaRio.Cell.OnlineUpdate
{
    public enum TeDownloadResult
    {
        Success,
        Failed,
        Cancelled,
        NoUpdateAvailable
    }
}
