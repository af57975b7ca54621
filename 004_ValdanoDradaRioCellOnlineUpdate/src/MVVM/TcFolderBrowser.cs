/*
 * Shows a folder picker from the Windows API Code Pack and returns the chosen path. It returns an
 * empty string when the user cancels, which the view model treats as an abort.
 */
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Valdano.DradaRio.Cell.OnlineUpdate.MVVM
{
    public class TcFolderBrowser : TiFolderBrowser
    {
        public string GetDownloadFolder()
        {
            using (var dialog = new CommonOpenFileDialog
                                {
                                    IsFolderPicker = true
                                })
            {
                var dialogResult = dialog.ShowDialog();
                return dialogResult == CommonFileDialogResult.Ok ? dialog.FileName : string.Empty;
            }
        }
    }
}
