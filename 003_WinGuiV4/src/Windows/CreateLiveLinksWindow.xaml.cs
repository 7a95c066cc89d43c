using System;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// The live link page of the share dialog (create, or change with CreateLiveLinksViewModel.IsEditMode).
    /// </summary>
    public partial class CreateLiveLinksWindow : UserControl
    {
        /// <summary>Placeholder shown in the password box of a link that has a password; never sent as the password.</summary>
        public static readonly SecureString FakePasswordSecureString = createFake();

        private const string FakePassword = "\u2022\u2022\u2022\u2022\u2022\u2022\u2022\u2022";

        public CreateLiveLinksWindow()
        {
            InitializeComponent();
        }

        private static SecureString createFake()
        {
            var ss = FakePassword.ToSecureString();
            ss.MakeReadOnly();
            return ss;
        }

        private void CreateLiveLinksWindow_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as CreateLiveLinksViewModel;
            if (vm != null && vm.IsPasswordForLink && vm.PasswordSetAndModification && passwordBox.Password.Length == 0)
            {
                passwordBox.Password = FakePassword;
            }
        }

        private void passwordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as CreateLiveLinksViewModel;
            if (vm != null)
            {
                vm.Password = passwordBox.SecurePassword;
                vm.IsPasswordForLinkInvalidated = false;
            }
        }
    }
}
