/*
 * Code-behind for the settings window. It attaches a dispatcher to the settings view model,
 * handles window dragging and closing, and forwards proxy, bandwidth, tab and password events to
 * SettingsViewModel whenever the DataContext is one, doing nothing otherwise. Most of the logic is
 * live feedback while a new account password is typed: updatePasswords runs once on load and again
 * whenever either new-password box changes. It validates the new password, writes hint text and
 * brushes onto the newPass and newPassAgain controls, and pushes state colors and okay flags into
 * the view model, with EraseFields restoring the neutral look. changePassword_Click repeats the
 * match and validity checks before handing the old and new secure passwords to
 * ChangePasswordCommand.
 */
using System;
using System.Windows;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using System.Windows.Media;
using System.Windows.Input;
using DotNetApiInterface.Enums;
using DotNetApiInterface;
using System.Security;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Controls;
using System.Windows.Controls;

namespace WinGuiV4.Windows
{
	/// <summary>
	/// Interaction logic for NewSettingsWindow.xaml
	/// </summary>
	public partial class NewSettingsWindow : Window
	{
        public NewSettingsWindow()
            : base()
        {
            InitializeComponent();

            // The dispatcher is attached only when the XAML supplied a SettingsViewModel; the
            // handlers below make the same type check, so a different DataContext leaves them
            // inert.
            if (DataContext is SettingsViewModel)
            {
                (DataContext as SettingsViewModel).Dispatcher = new WpfEventDispatcher(Dispatcher);
            }

            // The drop shadow and the first round of password hints are applied once the window
            // has loaded, not in the constructor.
            Loaded += NewSettingsWindow_Loaded;
        }

        void NewSettingsWindow_Loaded(object sender, RoutedEventArgs e)
        {
            DwmDropShadow.DropShadowToWindow(this);

            updatePasswords();
        }

        /// <summary>
        /// Disables just the General and Account tabs; the window itself stays open and usable.
        /// </summary>
        internal void SetToDegradedMode()
        {
            GeneralTab.IsEnabled = false;
            AccountTab.IsEnabled = false;
        }

        #region NewDesignEvents

        /// <summary>
        /// DragMove lets the window be dragged by the grid. It throws InvalidOperationException if
        /// the left button is no longer down by the time it runs, which is swallowed so such a
        /// click simply does nothing.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                try
                {
                    DragMove();
                }
                catch (InvalidOperationException) { return; }
            }
        }

        private void CloseSettingsWinButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Escape closes the window; any exception raised while closing is swallowed so the key
        /// press never propagates an error.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Escape)
                    Close();
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Checks run in order: the two new entries must match, then the new password must pass
        /// validation, and only then is the command run with a two-element array of old password
        /// followed by new password.
        /// </summary>
        private void changePassword_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is SettingsViewModel))
                return;

            var settingsVm = DataContext as SettingsViewModel;

            if (!ContextEnvironment.GetPasswordFromPasswordBox(newPass).SecureStringEquals(ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain)))
            {
                MessageBoxShows.ShowUnknownErrorMessageBox("The new passwords you entered don't match!", "OK");
                return;
            }

            APasswordValidationResult passwordValidationResult;
            var validatePassword = Validator.ValidatePassword(ContextEnvironment.GetPasswordFromPasswordBox(newPass), out passwordValidationResult);

            // Only Invalid and InvalidCharacter block the change; a Weak password is still sent
            // on, even though its hint is shown in red.
            if (validatePassword == PasswordValidationResult.Invalid || validatePassword == PasswordValidationResult.InvalidCharacter)
            {
                MessageBoxShows.ShowUnknownErrorMessageBox("The new password you entered is invalid!", "OK");
                return;
            }

            // Change account password
            settingsVm.ChangePasswordCommand.Execute(new[] { ContextEnvironment.GetPasswordFromPasswordBox(oldPass), ContextEnvironment.GetPasswordFromPasswordBox(newPass) });
        }

        private void chkNoProxy_Click(object sender, RoutedEventArgs e)
        {
            configureProxyMode(ViewModel.ProxyModes.None);
        }

        private void chkAutoDet_Click(object sender, RoutedEventArgs e)
        {
            configureProxyMode(ViewModel.ProxyModes.Autodetect);
        }

        private void chkManual_Click(object sender, RoutedEventArgs e)
        {
            configureProxyMode(ViewModel.ProxyModes.Manual);
        }

        /// <summary>
        /// All three proxy radio handlers funnel through here, passing the chosen mode to the view
        /// model.
        /// </summary>
        private void configureProxyMode(ProxyModes mode)
        {
            if (DataContext is SettingsViewModel)
            {
                (DataContext as SettingsViewModel).UpdateSelectedProxyMode(mode);
            }
        }

        /// <summary>
        /// Editing the proxy password only reports that proxy settings changed; the password itself
        /// is not passed along here.
        /// </summary>
        private void proxyWatermarkedPasswordBox_PasswordContentChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is SettingsViewModel)
            {
                (DataContext as SettingsViewModel).ReportProxySettingsChange();
            }
        }

        /// <summary>
        /// Leaves password change mode in the view model; nothing else is reset.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SettingsViewModel;
            if (vm == null)
                return;

            vm.PasswordChangeMode = false;
        }
        #endregion

        /// <summary>
        /// Works in stages: validate the new password, set the view model's strength state, rebuild
        /// the hint text beneath newPass, then either reset the fields or judge the confirmation
        /// box. It returns early while any of the three password controls is missing.
        /// </summary>
        private void updatePasswords()
        {
            if (newPass == null || newPassAgain == null || oldPass == null)
                return;

            APasswordValidationResult passwordValidationResult;
            var validatePassword = Validator.ValidatePassword(ContextEnvironment.GetPasswordFromPasswordBox(newPass), out passwordValidationResult);
            // firstViolatedPattern defaults to Bruteforce but is read only when the validator
            // reported at least one problem.
            var patternsViolated = passwordValidationResult.Problems != null && passwordValidationResult.Problems.Length > 0;
            PasswordPattern firstViolatedPattern = PasswordPattern.Bruteforce;
            if (patternsViolated)
            {
                firstViolatedPattern = passwordValidationResult.Problems[0].Pattern;
            }

            // Without a SettingsViewModel nothing is shown, so the validation work above is
            // discarded.
            var settVm = DataContext as SettingsViewModel;
            if (settVm == null)
                return;
            // Only Invalid and InvalidCharacter mark the password as not okay; every other result
            // sets PasswordStateOkay true. Colors for Fair, Good and Great are set further down.
            switch (validatePassword)
            {
                case PasswordValidationResult.Invalid:
                case PasswordValidationResult.InvalidCharacter:

                    settVm.PasswordStateColor = PasswordBoxStateColors.Red;
                    settVm.PasswordStateOkay = false;
                    break;
                default:
                    settVm.PasswordStateOkay = true;
                    break;
            }

            // The default hint is reapplied on every run so text from an earlier keystroke never
            // lingers when no branch below overrides it.
            newPass.HintText = "Minimum 8 characters, must include a-z, A-Z and 0-9";
            newPass.HintTextSecondary = "";
            newPass.HintForeground = (SolidColorBrush)System.Windows.Application.Current.Resources["ZenlavoDarkGray_opacity"];

            if (validatePassword == PasswordValidationResult.Invalid || validatePassword == PasswordValidationResult.Weak)
            {
                newPass.HintText = validatePassword == PasswordValidationResult.Invalid ? "Invalid" : "Weak";
                newPass.HintForeground = (SolidColorBrush)System.Windows.Application.Current.Resources["ZenlavoRed"];
                // Unmet basic criteria take precedence over pattern problems. The missing parts
                // are joined into one sentence. Example: with a short password that has lowercase
                // letters but no capitals or digits, the hint becomes "Weak:" or "Invalid:" and
                // the secondary text reads "Minimum 8 characters, A-Z and 0-9".
                if (!Validator.MeetsCriteria(passwordValidationResult.Criteria))
                {
                    var sthAdded = false;
                    newPass.HintTextSecondary = "";
                    newPass.HintText += ":";
                    if (passwordValidationResult.Criteria.ActualCharacterCount < passwordValidationResult.Criteria.MinimumCharacterCount)
                    {
                        newPass.HintTextSecondary += "Minimum 8 characters";
                        sthAdded = true;
                    }
                    if (!passwordValidationResult.Criteria.ContainsLowerCaseLetter)
                    {
                        newPass.HintTextSecondary += sthAdded ? ", must include a-z" : "Must include a-z";
                        sthAdded = true;
                    }
                    if (!passwordValidationResult.Criteria.ContainsUpperCaseLetter)
                    {
                        newPass.HintTextSecondary += sthAdded ? ", A-Z" : "Must include A-Z";
                        sthAdded = true;
                    }
                    if ( !passwordValidationResult.Criteria.ContainsDigit )
                        newPass.HintTextSecondary += sthAdded ? " and 0-9" : "Must include 0-9";
                }
                else if (patternsViolated)
                {
                    // Only the first reported pattern is described. A pattern not listed here
                    // leaves the secondary text empty and adds no colon to the hint.
                    switch (firstViolatedPattern)
                    {
                        case PasswordPattern.Dictionary:
                            newPass.HintTextSecondary = "Contains a common word, name or password";
                            newPass.HintText += ":";
                            break;
                        case PasswordPattern.Leet:
                            newPass.HintTextSecondary = "Contains character substitutions for a word (eg. p@55w0rd)";
                            newPass.HintText += ":";
                            break;
                        case PasswordPattern.Spatial:
                            newPass.HintTextSecondary = "Contains a sequence of neighboring keystrokes (eg. qwerty)";
                            newPass.HintText += ":";
                            break;
                        case PasswordPattern.Repeat:
                            newPass.HintTextSecondary = "Contains a sequence of repeated characters (eg. aaaaaaa)";
                            newPass.HintText += ":";
                            break;
                        case PasswordPattern.Sequence:
                            newPass.HintTextSecondary = "Contains a character sequence (eg. abcdef)";
                            newPass.HintText += ":";
                            break;
                        case PasswordPattern.Digit:
                            newPass.HintTextSecondary = "Contains only numbers (eg. 15783)";
                            newPass.HintText += ":";
                            break;
                        case PasswordPattern.Year:
                            newPass.HintTextSecondary = "Contains a birth year (eg. 1989)";
                            newPass.HintText += ":";
                            break;
                        case PasswordPattern.Date:
                            newPass.HintTextSecondary = "Contains a complete date (eg. 01261987)";
                            newPass.HintText += ":";
                            break;
                        case PasswordPattern.Bruteforce:
                            newPass.HintTextSecondary = "Too short and vulnerable";
                            newPass.HintText += ":";
                            break;
                    }
                }
            }
            else if (validatePassword == PasswordValidationResult.InvalidCharacter)
            {
                // An illegal character is reported on its own, whatever the length or criteria.
                newPass.HintText = "Invalid:";
                newPass.HintTextSecondary = "Illegal characters in password";
                newPass.HintForeground = (SolidColorBrush)System.Windows.Application.Current.Resources["ZenlavoRed"];
            }
            else if (validatePassword == PasswordValidationResult.Fair ||
                     validatePassword == PasswordValidationResult.Good ||
                     validatePassword == PasswordValidationResult.Great)
            {
                // Fair is shown in orange; Good and Great both use green, in both the hint and the
                // view model state color.
                switch (validatePassword)
                {
                    case PasswordValidationResult.Fair:
                        newPass.HintText = "Fair";
                        newPass.HintForeground = (SolidColorBrush)System.Windows.Application.Current.Resources["ZenlavoOrange"];
                        settVm.PasswordStateColor = PasswordBoxStateColors.Orange;
                        break;
                    case PasswordValidationResult.Good:
                        newPass.HintText = "Good";
                        newPass.HintForeground = (SolidColorBrush)System.Windows.Application.Current.Resources["ZenlavoGreen"];
                        settVm.PasswordStateColor = PasswordBoxStateColors.Green;
                        break;
                    case PasswordValidationResult.Great:
                        newPass.HintText = "Great";
                        newPass.HintForeground = (SolidColorBrush)System.Windows.Application.Current.Resources["ZenlavoGreen"];
                        settVm.PasswordStateColor = PasswordBoxStateColors.Green;
                        break;
                }

                newPass.HintTextSecondary = "";
            }

            // An empty or null new password resets both fields to neutral and skips the
            // confirmation check entirely.
            if (ContextEnvironment.GetPasswordFromPasswordBox(newPass) == null || ContextEnvironment.GetPasswordFromPasswordBox(newPass).Length == 0)
            {
                EraseFields(settVm, false);
                EraseFields(settVm, true);
                return; 
            }

            // Once the new password is invalid, the confirmation field is cleared instead of being
            // judged as a match or a mismatch.
            switch (validatePassword)
            {
                case PasswordValidationResult.Invalid:
                case PasswordValidationResult.InvalidCharacter:
                    EraseFields(settVm, true);
                    return;
            }

            // Because the new password is non-empty at this point, a match implies the
            // confirmation is non-empty too. A non-empty mismatch turns red, and an empty
            // confirmation falls through to a neutral reset.
            if (ContextEnvironment.GetPasswordFromPasswordBox(newPass).SecureStringEquals(ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain)))
            {
                settVm.ConfirmPasswordStateColor = PasswordBoxStateColors.Green;
                settVm.ConfirmPasswordStateOkay = true;
                newPassAgain.HintText = "Match";
                newPassAgain.HintForeground = (SolidColorBrush)System.Windows.Application.Current.Resources["ZenlavoGreen"];
            }
            else if (ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain) != null && ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain).Length != 0)
            {
                settVm.ConfirmPasswordStateColor = PasswordBoxStateColors.Red;
                settVm.ConfirmPasswordStateOkay = false;
                newPassAgain.HintText = "Does not match";
                newPassAgain.HintForeground = (SolidColorBrush)System.Windows.Application.Current.Resources["ZenlavoRed"];
            }
            else if (ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain) == null || ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain).Length == 0)
            {
                // Reached only when the confirmation box is empty or null, since this is the
                // complement of the previous condition.
                EraseFields(settVm, true);
            }
        }
        /// <summary>
        /// Resets either the new-password field or the confirmation field. A null okay flag stands
        /// for the neutral state, as opposed to true or false.
        /// </summary>
        private void EraseFields(SettingsViewModel settVm, bool isConfirmField)
        {
            if (!isConfirmField)
            {
                settVm.PasswordStateColor = PasswordBoxStateColors.None;
                settVm.PasswordStateOkay = null;
                // The default guidance is restored only when the box is really empty; otherwise
                // the strength hint just computed by updatePasswords stays visible.
                if (newPass.ContentPasswordBox.SecurePassword.Length == 0)
                {
                    newPass.HintText = "Minimum 8 characters, must include a-z, A-Z and 0-9";
                    newPass.HintTextSecondary = "";
                    newPass.HintForeground = (SolidColorBrush)System.Windows.Application.Current.Resources["ZenlavoDarkGray_opacity"];
                }
            }
            else
            {
                settVm.ConfirmPasswordStateColor = PasswordBoxStateColors.None;
                settVm.ConfirmPasswordStateOkay = null;
                
                newPassAgain.HintText = "";
                // The confirmation hint is blanked, and the brush is preset to green so that the
                // next "Match" needs no brush change to display correctly.
                newPassAgain.HintForeground = (SolidColorBrush)System.Windows.Application.Current.Resources["ZenlavoGreen"];
            }
            
        }

        private void newPass_PasswordContentChanged(object sender, RoutedEventArgs e)
        {
            updatePasswords();
        }

        private void newPassAgain_PasswordContentChanged(object sender, RoutedEventArgs e)
        {
            updatePasswords();
        }

        private void UploadLimitBox_TextboxContentChanged(object sender, TextChangedEventArgs e)
        {
        }

        private void DownloadLimitBox_TextboxContentChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Checking "don't limit" sends 0 to SetUploadLimitCommand, while the "limit to" option
        /// sends 500.
        /// </summary>
        private void UploadDontLimit_Checked(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SettingsViewModel;
            if (vm != null)
            {
                vm.SetUploadLimitCommand.Execute(0);
            }
        }

        private void UploadLimitTo_Checked(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SettingsViewModel;
            if (vm != null)
            {
                vm.SetUploadLimitCommand.Execute(500);
            }
        }

        /// <summary>
        /// The bandwidth click handlers pass true to turn a limit on and false to turn it off, for
        /// downloads and uploads separately.
        /// </summary>
        private void DownloadDontLimit_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SettingsViewModel;
            if (vm != null)
            {
                vm.ChangeBandwidthDownloadMode(false);
            }
        }

        private void DownloadLimitTo_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SettingsViewModel;
            if (vm != null)
            {
                vm.ChangeBandwidthDownloadMode(true);
            }
        }

        private void UploadDontLimit_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SettingsViewModel;
            if (vm != null)
            {
                vm.ChangeBandwidthUploadMode(false);
            }
        }

        private void UploadLimitTo_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SettingsViewModel;
            if (vm != null)
            {
                vm.ChangeBandwidthUploadMode(true);
            }
        }

        /// <summary>
        /// Any tab switch leaves password change mode. Marking the event handled stops it from
        /// bubbling further up the element tree.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tabContr = sender as TabControl;

            if (tabContr == null)
                return;

            var settingsVM = tabContr.DataContext as SettingsViewModel;

            if (settingsVM == null)
                return;
            
            settingsVM.PasswordChangeMode = false;
            e.Handled = true;
        }
    }
}
