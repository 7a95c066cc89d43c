using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Asks whether to turn the sync of a tresor off, and whether to delete its local files as well (deleteCheck).
    /// </summary>
    public partial class StopSyncWindow : UserControl, IDialogUserControl
    {
        public StopSyncWindow()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty TresorNameProperty =
            DependencyProperty.Register("TresorName", typeof(string), typeof(StopSyncWindow));

        public string TresorName
        {
            get { return (string)GetValue(TresorNameProperty); }
            set { SetValue(TresorNameProperty, value); }
        }

        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                close(ModalDialogResult.Exit);
            }
        }

        private void stopButton_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.Yes);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            close(ModalDialogResult.No);
        }

        private void close(ModalDialogResult res)
        {
            this.HostWindow.ReportBlockingDialogResultAndClose(res);
        }

        #region IDialogUserControl Members

        public IDialogHostWindow HostWindow { get; set; }

        public void Close(bool blockingClose)
        {
            this.HostWindow.CloseWithoutReportingNonblockingDialogResult();

            if (this.Closed != null)
                this.Closed(blockingClose);
        }

        public bool CanClose()
        {
            return true;
        }

        public int IsTopAligned()
        {
            return -1;
        }

        public event Action<bool> Closed;

        #endregion
    }
}
