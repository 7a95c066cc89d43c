/*
 * A modal window that collects a password. OK hands the password back through Password with a true
 * result, Escape closes with false, and the left mouse button drags the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows {
    public partial class ConfirmPasswordWindow : Window {

        internal System.Security.SecureString Password { get; set; }

        public bool IsBusy { get; set; }

        public ConfirmPasswordWindow() {
            InitializeComponent();
            // Bindings in the window's markup resolve against the window itself, including IsBusy.
            this.DataContext = this;

            this.Loaded += (param0, param1) => {
                this.watermarkedPasswordField.ContentPasswordBox.Focus();
            };
        }



        private void Window_KeyDown(object sender, KeyEventArgs e) {
            // Since DataContext is the window, this cast yields null unless DataContext is
            // replaced with that view model, so the busy guard only applies in that case.
            AccountPortalViewModel vm = this.DataContext as AccountPortalViewModel;
            if (vm != null && vm.IsBusy) {
                return;
            }

            if (e.Key == Key.Escape) {
                e.Handled = true;
                DialogResult = false;
                return;
            }
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e) {
            // DragMove throws InvalidOperationException if the left button is no longer down; that
            // case is ignored.
            if (e.ChangedButton == MouseButton.Left)
                try {
                    DragMove();
                } catch (InvalidOperationException) {
                }
        }

        private void Okay_Click(object sender, RoutedEventArgs e) {
            // Reads the SecureString straight from the password box. Setting DialogResult to true
            // closes the window, so ShowDialog returns true.
            this.Password = this.watermarkedPasswordField.ContentPasswordBox.SecurePassword;
            DialogResult = true;
            return;
        }
    }
}
