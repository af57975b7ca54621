// Stand-in for the Windows folder dialog of Microsoft.WindowsAPICodePack (CommonOpenFileDialog), as
// TcFolderBrowser uses it: a console dialog that reads the chosen folder as one line from standard
// input, and cancels when there is no input. Not the original library.
using System;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>How a dialog was closed.</summary>
    public enum CommonFileDialogResult
    {
        /// <summary>Not shown.</summary>
        None,

        /// <summary>A choice was made.</summary>
        Ok,

        /// <summary>The dialog was cancelled.</summary>
        Cancel
    }

    /// <summary>Asks the user for a file or a folder.</summary>
    public class CommonOpenFileDialog : IDisposable
    {
        /// <summary>Whether a folder, not a file, is chosen.</summary>
        public bool IsFolderPicker { get; set; }

        /// <summary>The chosen path.</summary>
        public string FileName { get; private set; }

        /// <summary>Reads the chosen path from standard input; Cancel without input.</summary>
        public CommonFileDialogResult ShowDialog()
        {
            Console.Error.Write(IsFolderPicker ? "Folder: " : "File: ");
            FileName = Console.In.ReadLine();
            return string.IsNullOrEmpty(FileName) ? CommonFileDialogResult.Cancel : CommonFileDialogResult.Ok;
        }

        /// <summary>Releases the dialog; the console dialog holds nothing.</summary>
        public void Dispose()
        {
        }
    }
}
