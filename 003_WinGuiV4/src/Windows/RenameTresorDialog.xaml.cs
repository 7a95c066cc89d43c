/*
 * A WPF user control serves as a modal rename dialog that runs inside an IDialogHostWindow. On
 * load it focuses the name text box and selects its text, or, if the box is still empty, selects
 * the text on its first change. The rename, other-button, Escape and X handlers all go through
 * close, which reports a ModalDialogResult to the host and then raises Closed.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using WinGuiV4.Utilities;
using WinGuiV4.Controls;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for RenameTresorDialog.xaml
    /// </summary>
    public partial class RenameTresorDialog : UserControl, IDialogUserControl
    {
        public RenameTresorDialog()
        {
            InitializeComponent();
            Loaded += RenameTresorDialog_Loaded;
        }
        private void ContentTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Unhooking first makes the selection happen only once, on the first text that arrives
            // after load.
            tresorNameBox.ContentTextBox.TextChanged -= ContentTextBox_TextChanged;

            tresorNameBox.ContentTextBox.SelectAll();
        }
        void RenameTresorDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Both logical and keyboard focus are set so typing goes straight into the name box.
            tresorNameBox.ContentTextBox.Focus();
            Keyboard.Focus(tresorNameBox.ContentTextBox);
            if (String.IsNullOrEmpty(tresorNameBox.ContentTextBox.Text))
                tresorNameBox.ContentTextBox.TextChanged += ContentTextBox_TextChanged;
            else
                tresorNameBox.ContentTextBox.SelectAll();
        }
        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {

                // Marking the key handled keeps Escape from routing further once the dialog closes
                // with Exit.
                e.Handled = true;
                close(ModalDialogResult.Exit, false);
            }
        }
        #region IDialogUserControl Members

        public IDialogHostWindow HostWindow { get; set; }

        public void Close(bool blockingClose)
        {
            // Unlike close, this path shuts the host without reporting any dialog result.
            this.HostWindow.CloseWithoutReportingNonblockingDialogResult();

            if (this.Closed != null)
                this.Closed(blockingClose);
        }

        public bool CanClose()
        {
            return false;
        }

        public int IsTopAligned()
        {
            return -1;
        }

        public event Action<bool> Closed;

        #endregion
        private void renameButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                close(ModalDialogResult.Yes, false);
            }
            catch (System.InvalidOperationException)
            {
                // If reporting Yes throws InvalidOperationException, the dialog still closes but
                // reports no result.
                Close(false);
            }
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.No, false);
        }

        private void WinX_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.Exit, false);
        }
        private void close(ModalDialogResult res, bool isblocking)
        {
            // The result is reported before Closed fires; every caller here passes false for
            // isblocking.
            this.HostWindow.ReportBlockingDialogResultAndClose(res);

            if (this.Closed != null)
                this.Closed(isblocking);
        }

    }
}
