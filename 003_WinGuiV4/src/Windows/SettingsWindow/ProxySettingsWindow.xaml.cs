/*
 * Runs a proxy settings dialog that stores the entered proxy password on a ProxySettingsViewModel
 * and reports its outcome to the host window. Each way out goes through
 * HostWindow.ReportBlockingDialogResultAndClose and then raises Closed. Apply reports Yes, the
 * other button reports No, and Escape and the window X report Exit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows.SettingsWindow
{
    /// <summary>
    /// Interaction logic for ProxySettingsWindow.xaml
    /// </summary>
    public partial class ProxySettingsWindow : UserControl, IDialogUserControl
    {

        public ProxySettingsWindow()
        {
            InitializeComponent();
            Loaded += ProxySettingsWindow_Loaded;
        }

        private void ProxySettingsWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ProxyTypeComboBox.Focus();
            var viewModel = DataContext as ProxySettingsViewModel;
            if (viewModel == null) return; //cowardly refusal
            // Lets the view model post work onto this control's UI dispatcher; without a
            // ProxySettingsViewModel nothing is wired.
            viewModel.Dispatcher = new WpfEventDispatcher(Dispatcher);
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                close(ModalDialogResult.Exit);
            }
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }



        /// <summary>
        /// Copies the password box's SecurePassword to the view model before reporting Yes. Without
        /// a ProxySettingsViewModel the click does nothing and the dialog stays open.
        /// </summary>
        private void SetProxy_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ProxySettingsViewModel)) return;

            (DataContext as ProxySettingsViewModel).ProxyPassword = proxyWatermarkedPasswordBox.ContentPasswordBox.SecurePassword;
            close(ModalDialogResult.Yes);
        }

        /// <summary>
        /// Each internal close reports its result first, then raises Closed with false whatever the
        /// result was.
        /// </summary>
        private void close(ModalDialogResult res)
        {
            HostWindow.ReportBlockingDialogResultAndClose(res);
            if (Closed != null) Closed(false); //false for finishParent being true
        }

        #region idialog user control
        public IDialogHostWindow HostWindow { get; set; }
        /// <summary>
        /// Unlike close, this entry always reports Exit and passes blockingClose straight through
        /// to Closed.
        /// </summary>
        public void Close(bool blockingClose)
        {
            HostWindow.ReportBlockingDialogResultAndClose(ModalDialogResult.Exit);
            if (Closed != null) Closed(blockingClose); //GuiWindow will disable FinishParentWhenChildCloses
        }

        public bool CanClose()
        {
            return false;
        }
        #endregion

        public int IsTopAligned()
        {
            return 20;
        }
        #region freeloc

        public event Action<bool> Closed;

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.No);
        }
        #endregion

        private void WinX_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.Exit);
        }
    }
}
