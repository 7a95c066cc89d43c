/*
 * A window that shows a link in a text box and keeps the whole text selected and focused so it can
 * be copied. Escape and the X button end the dialog with false, the other button ends it with
 * true, and a left-button press on the grid drags the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using WinGuiV4.Utilities;
using System.Windows.Controls;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for EncryptedLinkCopyWindow.xaml
    /// </summary>
    public partial class EncryptedLinkCopyWindow : Window
    {
        public EncryptedLinkCopyWindow()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this window, so they read LinkText. LinkText
            // raises no change notification.
            DataContext = this;
        }

        private void _this_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                // Setting DialogResult closes a window opened with ShowDialog, and ShowDialog then
                // returns false.
                DialogResult = false;
            }
        }

        public string LinkText { get; set; }


        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                try
                {
                    // DragMove throws InvalidOperationException when the left button is no longer
                    // pressed, and the empty catch ignores that case.
                    DragMove();
                }
                catch (InvalidOperationException)
                {

                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;

        }

        private void TextBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {

        }

        private void SelectAllLink(object sender, EventArgs e)
        {
            // Senders that are not a TextBox are ignored.
            TextBox txtBox = sender as TextBox;
            if (txtBox == null)
                return;

            txtBox.SelectAll();

            txtBox.Focus();
        }

        private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBox txtBox = sender as TextBox;


            // A first click on an unfocused box is marked handled, so it only gives the box focus
            // and does not place the caret.
            if (txtBox != null && !txtBox.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                txtBox.Focus();
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txtBox = sender as TextBox;

            if (txtBox != null && !txtBox.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                txtBox.Focus();
            }

            // Each text change selects the whole text again, so the link stays ready to copy.
            SelectAllLink(sender, e);
        }

        private void WinX_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
