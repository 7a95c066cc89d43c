/*
 * Confirmation content that sits inside an IDialogHostWindow, which must be assigned to HostWindow
 * before any close path runs. OK maps to Yes, Cancel maps to No, and the X button and Close map to
 * Exit. Each close first reports the result to the host and then raises Closed. If any step
 * throws, ForceClose closes the host without reporting a result and raises Closed(true).
 */
using System;
using System.Windows.Controls;
using System.Windows;
using WinGuiV4.Utilities;
using System.Windows.Input;
using WinGuiV4.ViewModel;


namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for GenericConfirmDialog.xaml
    /// </summary>
    public partial class GenericConfirmDialog : UserControl, IDialogUserControl
    {
        public GenericConfirmDialog()
        {
            InitializeComponent();
            Loaded += GenericConfirmDialog_Loaded;
        }

        void GenericConfirmDialog_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            myClose(ModalDialogResult.No);
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            myClose(ModalDialogResult.Yes);
        }

        /// <summary>
        /// The button paths pass blocking as false, and Close passes the caller's flag. An
        /// exception from the host report or from a Closed handler goes to ForceClose.
        /// </summary>
        private void myClose(ModalDialogResult res, bool blocking = false)
        {
            try
            {
                HostWindow.ReportBlockingDialogResultAndClose(res);

                // Closed fires only after the host has taken the result.
                if (Closed != null)
                    Closed(blocking);
            }
            catch
            {
                ForceClose();
            }
        }

        public IDialogHostWindow HostWindow { get; set; }


        private void CancelXButton_Click(object sender, RoutedEventArgs e)
        {
            myClose(ModalDialogResult.Exit);
        }

        /// <summary>
        /// Closed is raised with true on this path, whatever flag the caller gave.
        /// </summary>
        public void ForceClose()
        {
            HostWindow.CloseWithoutReportingNonblockingDialogResult();

            if (Closed != null)
                Closed(true);
        }

        /// <summary>
        /// The argument carries the blocking flag from the close that raised the event.
        /// </summary>
        public event Action<bool> Closed;
        public void Close(bool blocking)
        {
            myClose(ModalDialogResult.Exit, blocking);
        }

        public bool CanClose()
        {
            return false;
        }

        public int IsTopAligned()
        {
            return -1;
        }
    }
}
