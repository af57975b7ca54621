/*
 * Folder prompt used by DownloadCommand; an empty string means nothing was chosen.
 */
namespace Valdano.DradaRio.Cell.OnlineUpdate.MVVM
{
    public interface TiFolderBrowser
    {
        string GetDownloadFolder();
    }
}
