/*
 * Code-behind for the update dialog. It routes every close of the window to the view model's
 * CancelCommand. It also listens to the view model's CloseRequested event so that a successful
 * install closes the window with DialogResult true.
 */
using System.ComponentModel;
using System.Windows;

namespace Valdano.DradaRio.Cell.OnlineUpdate.MVVM
{
    using Valdano.DradaRio.Cell.UI.CustomControls;

    /// <summary>
    /// Interaktionslogik für DownloadUpdateView.xaml
    /// </summary>
    public partial class TcDownloadUpdateView : TcFullAreaWindow
    {
        public TcDownloadUpdateView()
        {
            this.InitializeComponent();

            // Subscribed in the constructor so that a view model assigned later still gets hooked.
            // The handler moves the CloseRequested subscription from the old view model to the new
            // one, so a replaced view model can no longer close this window.
            this.DataContextChanged += this.OnDataContextChanged;
            this.Closing += this.OnClosing;
        }

        /// <summary>
        /// Runs on every close, including the one made by OnCloseRequested. Cancel keeps an
        /// existing Success result, so this call does not turn a started install into Cancelled.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            ((TcDownloadUpdateViewModel)this.DataContext).CancelCommand.Execute();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = e.OldValue as TcDownloadUpdateViewModel;
            if (viewModel != null)
            {
                viewModel.CloseRequested -= this.OnCloseRequested;
            }

            var newViewModel = e.NewValue as TcDownloadUpdateViewModel;
            if (newViewModel != null)
            {
                newViewModel.CloseRequested += this.OnCloseRequested;
            }
        }

        private void OnCloseRequested(object sender, System.EventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
