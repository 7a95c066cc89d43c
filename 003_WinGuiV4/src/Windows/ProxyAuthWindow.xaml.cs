/*
 * A modal dialog control that collects proxy credentials, passes them to a ProxyAuthViewModel on
 * confirm, and reports a ModalDialogResult to its host. Escape, the X button, confirm and the
 * other button all end in close, which reports to HostWindow and then raises Closed with false, so
 * HostWindow must be set before any of them run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Controls;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for ProxyAuthWindow.xaml
    /// </summary>
    public partial class ProxyAuthWindow : UserControl, IDialogUserControl
    {
        public ProxyAuthWindow()
        {
            InitializeComponent();
            Loaded += ProxyAuthWindow_Loaded;
        }

        private void ProxyAuthWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking the key handled stops Escape from also reaching handlers further up.
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                close(ModalDialogResult.Exit);
            }
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A TextBox still holding focus may not have pushed its text to the bound property
            // yet, so its binding is updated here before the view model is read.
            var focused = Keyboard.FocusedElement as TextBox;

            if (focused != null)
            {

                var bindingExpression = focused.GetBindingExpression(TextBox.TextProperty);

                if (bindingExpression != null)

                    bindingExpression.UpdateSource();

            }
            if (this.DataContext is ProxyAuthViewModel)
            {
                var viewmodel = this.DataContext as ProxyAuthViewModel;
                // The password is copied from the password field here, not through a binding.
                viewmodel.Password =
                    ContextEnvironment.GetPasswordFromPasswordBox(this.watermarkedPasswordField);

                // RememberCredentials is passed as the command parameter.
                viewmodel.SaveCredentialsCommand.Execute(viewmodel.RememberCredentials);

            }

            // Yes is reported even when the DataContext is not a ProxyAuthViewModel.
            close(ModalDialogResult.Yes);
        }

        private void WinX_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.Exit);
        }

        // command to  close dialog and return results.
        private void close(ModalDialogResult res)
        {
            HostWindow.ReportBlockingDialogResultAndClose(res);
            if (Closed != null)
                Closed(false);
        }

        #region IDialogUserControl
        // holder for returning result
        public IDialogHostWindow HostWindow
        {
            get;
            set;
        }
        // call when button meaning closing request was accepted
        public void Close(bool blockingClose)
        {
            // This path always reports Exit, and Closed receives the caller's flag instead of
            // false.
            HostWindow.ReportBlockingDialogResultAndClose(ModalDialogResult.Exit);

            if (Closed != null)
                Closed(blockingClose);
        }
        public bool CanClose()
        {
            // if its false control rejects close request.
            return false;
        }

        // get back Dialog alignment properties
        public int IsTopAligned()
        {
            return 20;  // position dialog at top
        }
        #endregion IDialogUserControl


        public event Action<bool> Closed;

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // This button reports No without saving anything.
            close(ModalDialogResult.No);
        }
    }
}
