/*
 * Code-behind for a wizard window. It logs a metric and adds a drop shadow when loaded, and it
 * lets a click on a row flip that row's checked flag. The confirm button logs a second metric and
 * closes with true, and the cancel button closes with false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for FavoritesWizard.xaml
    /// </summary>
    public partial class FavoritesWizard : Window
    {
        public FavoritesWizard()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(FavoritesWizard_Loaded);
        }

        /// <summary>
        /// Runs on every Loaded event, so each load logs the appearance metric once and applies the
        /// shadow.
        /// </summary>
        void FavoritesWizard_Loaded(object sender, RoutedEventArgs e)
        {
            UserSessionLogger.Instance.LogMetric(TRGUIMetricsType.TR_GUI_METRICS_WizardAppeared, true);
            DwmDropShadow.DropShadowToWindow(this);
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                try
                {
                    this.DragMove();
                }
                catch (InvalidOperationException) { }
        }

        /// <summary>
        /// Clicking anywhere in a DockPanel whose DataContext is a FirstTresorWizardViewModel
        /// toggles its IsChecked, so the whole row acts as the checkbox. Other senders and data
        /// contexts are ignored.
        /// </summary>
        private void DockPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is DockPanel)
            {
                if ((sender as DockPanel).DataContext is FirstTresorWizardViewModel)
                {
                    (((sender as DockPanel).DataContext as FirstTresorWizardViewModel).IsChecked) = !(((sender as DockPanel).DataContext as FirstTresorWizardViewModel).IsChecked);
                }
            }
        }

        /// <summary>
        /// The metric is logged before DialogResult is set, because setting DialogResult closes the
        /// window.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            UserSessionLogger.Instance.LogMetric(TRGUIMetricsType.TR_GUI_METRICS_WizardButton, false);
            DialogResult = true;
        }

        private void CanceWinButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
