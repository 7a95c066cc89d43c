using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// The message box of MessageBoxShows, shown as a dialog inside the host window; its DataContext is a ZenlavoMessageBoxViewModel.
    /// OK reports Yes, Cancel No, Escape Exit; the optional link reports OK.
    /// </summary>
    public partial class ZenlavoMessageBox : UserControl, IDialogUserControl
    {
        public ZenlavoMessageBox(ZenlavoMessageBoxViewModel viewModel, string linkCaption = null)
        {
            InitializeComponent();
            DataContext = viewModel;
            if (string.IsNullOrEmpty(viewModel.TickText))
                tick.Visibility = Visibility.Collapsed;
            if (string.IsNullOrEmpty(viewModel.SecondLineText))
                secondLineText.Visibility = Visibility.Collapsed;
            if (viewModel.IsOnlyOk)
                cancelButton.Visibility = Visibility.Collapsed;
            if (!string.IsNullOrEmpty(linkCaption))
            {
                linkText.Text = linkCaption;
                linkLine.Visibility = Visibility.Visible;
            }
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.Yes, false);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.No, false);
        }

        private void link_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.OK, false);
        }

        private void ZenlavoMessageBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                close(ModalDialogResult.Exit, false);
            }
        }

        private void close(ModalDialogResult result, bool blocking)
        {
            HostWindow.ReportBlockingDialogResultAndClose(result);
            Closed?.Invoke(blocking);
        }

        public IDialogHostWindow HostWindow { get; set; }

        public event Action<bool> Closed;

        public void Close(bool blockingClose)
        {
            close(ModalDialogResult.Exit, blockingClose);
        }

        public bool CanClose()
        {
            return true;
        }

        public int IsTopAligned()
        {
            return -1;
        }
    }
}
