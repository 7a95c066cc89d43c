using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows
{
    /// <summary>
    /// The invite page of the share dialog: e-mails to invite, their role and a message.
    /// </summary>
    public partial class InviteMembersWindow : UserControl
    {
        public InviteMembersWindow()
        {
            InitializeComponent();
        }

        /// <summary>Puts the caret into the e-mail box.</summary>
        public void ForceSetFocus()
        {
            emailBox.Focus();
            Keyboard.Focus(emailBox);
        }

        private void addButton_Click(object sender, RoutedEventArgs e)
        {
            addEmail();
        }

        private void emailBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                addEmail();
            }
        }

        private void addEmail()
        {
            var vm = DataContext as InviteMembersViewModel;
            var email = emailBox.Text?.Trim();
            if (vm == null || string.IsNullOrEmpty(email))
                return;
            vm.AddNewUser(email);
            emailBox.Text = "";
        }
    }
}
