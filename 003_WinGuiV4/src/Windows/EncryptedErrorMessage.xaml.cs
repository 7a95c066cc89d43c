using System;
using System.Windows;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// The error of an encrypted link (EncryptedErrorMessageViewModel): OK answers true (for an upload: try again; where upgrading helps it opens the upgrade page), close answers false.
    /// </summary>
    public partial class EncryptedErrorMessage : Window
    {
        public EncryptedErrorMessage()
        {
            InitializeComponent();
            Loaded += (sender, e) =>
            {
                var vm = DataContext as EncryptedErrorMessageViewModel;
                closeButton.Visibility = string.IsNullOrEmpty(vm?.CloseText) ? Visibility.Collapsed : Visibility.Visible;
            };
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as EncryptedErrorMessageViewModel;
            if (vm != null && vm.IsUpgradableOkay)
            {
                vm.UpgradeCommand?.Execute(null);
            }
            DialogResult = true;
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
