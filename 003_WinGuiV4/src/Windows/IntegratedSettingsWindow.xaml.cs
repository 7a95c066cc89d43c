using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.Controls;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using System.Windows.Markup;
using System.Threading.Tasks;
using WinGuiV4.Properties;
using System.Windows.Interop;


namespace WinGuiV4.Windows
{
    /// <summary>
    /// Interaction logic for IntegratedSettingsWindow.xaml
    /// </summary>
    public partial class IntegratedSettingsWindow : UserControl
    {
        public IntegratedSettingsWindow()
        {
            InitializeComponent();
            Loaded += IntegratedSettingsWindow_Loaded;
        }

        private void IntegratedSettingsWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AutoStartCheckBox.Focus();
            
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Settings, false);
            var vm = DataContext as IntegratedSettingsViewModel;
            if (vm != null)
            {
                vm.DrotSetLanguage = new Action(() =>
                    {
                        var itemColl = languageSelector.ItemsSource;
                        int index = 0;
                        foreach (var item in itemColl)
                        {
                            if (item is ZenlavoLanguage && (item as ZenlavoLanguage).Language == vm.SelectedLanguage.Language)
                            {
                                break;
                            }
                            index++;
                        }
                        languageSelector.SelectedIndex = index;
                    });   
                }
                
        }

        private async void chckAutodetect_Click(object sender, RoutedEventArgs e)
        {
            await configureProxyMode(ProxySettingTypes.Autodetect);
        }

        private async void chckNoProxy_Click(object sender, RoutedEventArgs e)
        {
            await configureProxyMode(ProxySettingTypes.None);
        }

        private async void chckManual_Click(object sender, RoutedEventArgs e)
        {
            await configureProxyMode(ProxySettingTypes.Manual);
        }

        private async Task configureProxyMode(ProxySettingTypes mode)
        {
            var vm = DataContext as IntegratedSettingsViewModel;
            if (vm != null)
            {
                await vm.UpdateSelectedProxyMode(mode);
            }
        }

        private async void changeProxy_Click(object sender, RoutedEventArgs e)
        {
            await configureProxyMode(ProxySettingTypes.Manual);
        }
        
        /// <summary>
        /// Checking inputs is over here(keys 0-9 allowed only)
        /// </summary>
        private void LimitBoxes_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("^[0-9]*$");
            if (!regex.IsMatch(e.Text))
            {
                e.Handled = true;
                return;
            }
           
        }

        private void DownloadLimitBox_TextboxContentChanged(object sender, TextChangedEventArgs e)
        {
            int tmp;
            if (int.TryParse(DownloadLimitBox.Text, out tmp))
            {
                var vm = DataContext as IntegratedSettingsViewModel;
                DownloadLimitBox.IsValid = tmp >= (int)vm.MinimumBandwidthLimit;
            }
        }

        private void UploadLimitBox_TextboxContentChanged(object sender, TextChangedEventArgs e)
        {
            int tmp;
            if (int.TryParse(UploadLimitBox.Text, out tmp))
            {
                var vm = DataContext as IntegratedSettingsViewModel;
                UploadLimitBox.IsValid = tmp >= (int)vm.MinimumBandwidthLimit;
            }
        }

        private void HeaderTextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            TextBlock headerBlock = sender as TextBlock;
            
            if (headerBlock != null)
            {
                TabItem tabItem = headerBlock.Parent as TabItem;
                if (tabItem != null)
                {
                    tabItem.Width = headerBlock.ActualWidth + 34.0;
                    tabItem.MaxWidth = headerBlock.ActualWidth + 34.0;
                    tabItem.MinWidth = headerBlock.ActualWidth + 34.0;
                }
            }
        }

        private void IssuesDetectedClick(object sender, MouseButtonEventArgs e)
        {
            var vm = DataContext as IntegratedSettingsViewModel;
            vm?.IssuesDetectedClick();
        }

        private void IssuesDetectedResolveNowClick(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as IntegratedSettingsViewModel;
            vm?.IssuesDetectedResolveNowClick();
        }

        private void ToggleGrayCheckbox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is CheckBox && (sender as CheckBox).IsChecked == true)
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v3_Settings_WebDavOff, false);
            }
            else
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v3_Settings_WebDavOn, false);
            }
        }
    }
}
