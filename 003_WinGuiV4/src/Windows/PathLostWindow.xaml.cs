/*
 * A dialog body whose two click handlers both close it through the host. The handlers report Yes
 * or Exit to the host and then raise Closed with false. Close instead closes the host without
 * reporting a result and passes its flag on to Closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WinGuiV4.Utilities;

namespace WinGuiV4.Windows
{


    public partial class PathLostWindow : UserControl, IDialogUserControl
    {
        public PathLostWindow()
        {
            this.InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.close(ModalDialogResult.Yes);
        }

        private void close(ModalDialogResult res, bool isblocking = false)
        {
            // HostWindow must be assigned before either button is clicked; the result is reported
            // before Closed subscribers run.
            HostWindow.ReportBlockingDialogResultAndClose(res);
            if (this.Closed != null)
                this.Closed(isblocking);
        }

        public event Action<bool> Closed;


        public IDialogHostWindow HostWindow {get; set;}

        public void Close(bool blockingClose)
        {
            // Unlike close, no ModalDialogResult reaches the host here.
            HostWindow.CloseWithoutReportingNonblockingDialogResult();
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

        private void WinX_Click(object sender, RoutedEventArgs e)
        {
            this.close(ModalDialogResult.Exit);
        }
    }
}
