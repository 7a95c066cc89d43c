using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Asks how to upload items that already exist in the target folder (keep both, overwrite, skip), then shows the upload's progress.
    /// </summary>
    public partial class ConflictingFilesWindow : UserControl, IDialogUserControl
    {
        public ConflictingFilesWindow()
        {
            InitializeComponent();
        }

        private void choiceButton_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as ConflictingFilesViewModel;
            var choice = (sender as FrameworkElement)?.Tag;
            if (vm == null || !(choice is ConflictResult))
                return;
            vm.ChooseCommand.Execute(choice);
            HostWindow.ReportBlockingDialogResultAndClose(ModalDialogResult.Yes);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            HostWindow.ReportBlockingDialogResultAndClose(ModalDialogResult.Exit);
        }

        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
            var vm = DataContext as ConflictingFilesViewModel;
            if (e.Key == Key.Escape && vm != null && !vm.IsUploadMode)
            {
                e.Handled = true;
                HostWindow.ReportBlockingDialogResultAndClose(ModalDialogResult.Exit);
            }
        }

        #region IDialogUserControl Members

        public IDialogHostWindow HostWindow { get; set; }

        public void Close(bool blockingClose)
        {
            Close(blockingClose, false);
        }

        /// <summary>
        /// Closes the dialog; while the upload runs it closes only if forced
        /// </summary>
        public void Close(bool blockingClose, bool force)
        {
            if (!force && !CanClose())
                return;
            HostWindow.CloseWithoutReportingNonblockingDialogResult();
            Closed?.Invoke(blockingClose);
        }

        public bool CanClose()
        {
            var vm = DataContext as ConflictingFilesViewModel;
            return vm == null || !vm.IsUploadMode;
        }

        public int IsTopAligned()
        {
            return -1;
        }

        public event Action<bool> Closed;

        #endregion
    }
}
