using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// An invitation to a business, or its new recovery key (BusinessInvitationViewModel): accept answers Yes, decline No, the X Exit.
    /// </summary>
    public partial class BusinessInvitationWindow : UserControl, IDialogUserControl
    {
        public BusinessInvitationWindow()
        {
            InitializeComponent();
        }

        public IDialogHostWindow HostWindow { get; set; }

        public event Action<bool> Closed;

        private void close(ModalDialogResult result, bool blocking = false)
        {
            HostWindow.ReportBlockingDialogResultAndClose(result);
            Closed?.Invoke(blocking);
        }

        public void Close(bool blockingClose)
        {
            close(ModalDialogResult.Exit, blockingClose);
        }

        public bool CanClose()
        {
            return false;
        }

        public int IsTopAligned()
        {
            return -1;
        }

        private void acceptButton_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.Yes);
        }

        private void declineButton_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.No);
        }

        private void WinX_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.Exit);
        }

        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                close(ModalDialogResult.Exit);
            }
        }
    }
}
