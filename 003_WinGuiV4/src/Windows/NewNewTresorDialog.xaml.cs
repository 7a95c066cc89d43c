using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for NewNewTresorDialog.xaml
    /// </summary>
    public partial class NewNewTresorDialog : UserControl, IDialogUserControl
    {
        public event Action<bool> Closed;

        public NewNewTresorDialog()
        {
            InitializeComponent();
            Loaded += NewNewTresorDialog_Loaded;
        }

        private void NewNewTresorDialog_Loaded(object sender, RoutedEventArgs e)
        {
            MainGrid.Focusable = true;
            MainGrid.Focus();

            var vm = DataContext as NewNewTresorViewModel;
            if (vm == null)
            {
                syncedRadio.IsChecked = true;

                return;
            }
            syncedRadio.IsChecked = vm.IsBrowsable;
            nonSyncedRadio.IsChecked = vm.IsTresorNameModify;
            
        }

        private void _this_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                CloseTheDialog(ModalDialogResult.Exit);
            }
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            CloseTheDialog(ModalDialogResult.No);
        }

        private void tresorNameBox_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void TresorNamePreText_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            
        }

        private void folderBox_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void FolderPreText_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            
        }

        private void tresorNameBox_TextboxContentChanged(object sender, TextChangedEventArgs e)
        {
            
        }

        private void folderBox_TextboxContentChanged(object sender, TextChangedEventArgs e)
        {
            
        }

        private void nonSyncedRadio_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as NewNewTresorViewModel;
            if (vm == null) return;

            vm.ChooseNonSyncedModeCommand.Execute(this);
            syncedRadio.IsChecked = false;

            Dispatcher.BeginInvoke(new Action(() =>
                                                  {
                                                      trNameBx.Focus();
                                                      Keyboard.Focus(trNameBx);
                                                  }
                ));
        }

        private void syncedRadio_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as NewNewTresorViewModel;
            if (vm == null) return;

            vm.ChooseSyncedModeCommand.Execute(this);
            nonSyncedRadio.IsChecked = false;
        }

        private void lockedFolderBox_Loaded(object sender, RoutedEventArgs e)
        {

        }

        #region Blocking dialog implementation

        public IDialogHostWindow HostWindow { get; set; }

        /// <summary>
        ///     Closes the dialog with a Yes or No result.
        /// </summary>
        /// <param name="res"></param>
        public void CloseDialog(bool res)
        {
            CloseTheDialog(res ? ModalDialogResult.Yes : ModalDialogResult.No);
        }

        public void CloseTheDialog(ModalDialogResult res)
        {
            HostWindow.ReportBlockingDialogResultAndClose(res);
            if (Closed != null) Closed(false);
        }

        public void Close(bool blocking)
        {
            HostWindow.CloseWithoutReportingNonblockingDialogResult();
            if (Closed != null) Closed(blocking);
        }

        public bool CanClose()
        {
            return false;
        }

        #endregion Blocking dialog implementation

        public int IsTopAligned()
        {
            return 20;
        }

        private void cancelCreationButton_Click(object sender, RoutedEventArgs e)
        {
            CloseTheDialog(ModalDialogResult.No);
        }

        private void createTresorButton_Click(object sender, RoutedEventArgs e)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_NewTresorCreatePressed, false);
            callCreateTresor(null);
        }

        private void callCreateTresor(bool? param)
        {
            var vm = DataContext as NewNewTresorViewModel;
            if (vm == null)
            {
                return;
            }

            if (!vm.IsBrowsable && !vm.IsTresorNameModify && !vm.IsFolderPathLocked)
            {
                MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.NewTresor_NoModeSelectedError, Properties.Resources.MessageBox_OK,
                                                        MessageBoxIconTypes.Error, false, "");
                return;
            }

            if (!vm.IsTresorCreationEnabled)
            {
                string errorText = vm.IsBrowsable ? vm.FolderErrorText : vm.TresorNameErrorText;
                if (string.IsNullOrEmpty(errorText))
                {
                    errorText = vm.IsTresorNameModify && string.IsNullOrEmpty(vm.TresorName) ? Properties.Resources.NewTresor_EmptyTresorName : Properties.Resources.NewTresor_PathIsInvalid;
                }

                MessageBoxShows.ShowUnknownErrorDialog(errorText, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false, "");
                return;
            }

            if (vm.IsBrowsable)
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_NewTresor_SyncingSelected, false);
            }
            else if (vm.IsTresorNameModify)
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_NewTresor_NotSyncingSelected, false);
            }

            vm.CreateTresorCommand.Execute(param);
        }

        private void ZenlavoHyperlink_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_NewTresorCreateAndSharePressed, false);
            callCreateTresor(true);
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            CloseTheDialog(ModalDialogResult.Exit);
        }

        private void folderBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var vm = DataContext as NewNewTresorViewModel;
            if (vm == null) return;

            vm.BrowseCommand.Execute(sender);
        }
    }
}
