// Stand-in for the add-in's UI library, as OnlineUpdate uses it: a view model base, a delegate
// command, a message box and the window base of its views. Not the original library. The message
// box and the window are WPF, which does not exist under Mono: they compile and are not run.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Valdano.DradaRio.Cell.UI.MVVM
{
    /// <summary>Base of view models: raises PropertyChanged.</summary>
    public class TcViewModel : INotifyPropertyChanged
    {
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Tells the view that a property changed.</summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

namespace Valdano.DradaRio.Cell.UI.MVVM.Commands
{
    /// <summary>A named command that runs an action.</summary>
    public class TcDelegateCommand : ICommand
    {
        private readonly Action mExecute;

        /// <summary>Creates the command.</summary>
        public TcDelegateCommand(string name, Action execute)
        {
            Name = name;
            mExecute = execute;
        }

        /// <summary>The name of the command.</summary>
        public string Name { get; }

        /// <inheritdoc />
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        /// <summary>Runs the action.</summary>
        public void Execute()
        {
            mExecute();
        }

        /// <inheritdoc />
        public bool CanExecute(object parameter) => true;

        /// <inheritdoc />
        public void Execute(object parameter) => Execute();
    }
}

namespace Valdano.DradaRio.Cell.UI.MessageBox
{
    /// <summary>The icon of a message box.</summary>
    public enum TeMessageBoxIcons
    {
        /// <summary>Information.</summary>
        Information
    }

    /// <summary>Shows a message to the user.</summary>
    public static class TcMessageBox
    {
        /// <summary>Shows the text with the caption and the buttons.</summary>
        public static MessageBoxResult Show(IntPtr owner, string caption, string text, MessageBoxButton buttons, TeMessageBoxIcons icon)
        {
            return System.Windows.MessageBox.Show(text, caption, buttons, MessageBoxImage.Information);
        }
    }
}

namespace Valdano.DradaRio.Cell.UI.CustomControls
{
    /// <summary>The window base of the add-in's dialogs.</summary>
    public class TcFullAreaWindow : Window
    {
    }
}
