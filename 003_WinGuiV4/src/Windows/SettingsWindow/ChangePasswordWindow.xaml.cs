/*
 * Runs a change-password dialog that checks a new password as the user types and passes the old
 * and new passwords to a ChangePasswordViewModel. On load it gives the view model a dispatcher, a
 * close callback and a pre-validation hook, then starts pre-validation on a background task. That
 * task's continuation queues updatePasswords back onto the UI thread. Every edit of either
 * new-password box also reruns updatePasswords. It grades the new password with Validator, sets
 * strength and match colours and Okay flags on the view model, and writes hint text into the
 * boxes. The change button repeats the match and validity checks before executing
 * ChangePasswordCommand, and Escape and the close buttons end the dialog through HostWindow.
 */
using System;
using System.Security;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DotNetApiInterface.Enums;
using WinGuiV4.Controls;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Windows.SettingsWindow
{
    /// <summary>
    /// Interaction logic for ChangePasswordWindow.xaml
    /// </summary>
    public partial class ChangePasswordWindow : UserControl, IDialogUserControl
    {
        /// <summary>
        /// Set by the hosting window; CloseTheDialog and Close call through it directly, so it must
        /// be assigned before either of them runs.
        /// </summary>
        public IDialogHostWindow HostWindow { get; set; }

        public ChangePasswordWindow()
        {
            InitializeComponent();
            // Setup waits for Loaded so that focusing the password box and reading DataContext
            // happen once the control is attached.
            Loaded += ChangePasswordWindow_Loaded;
        }

        /// <summary>
        /// Raised with true by Close after the host has closed the dialog without a result;
        /// CloseTheDialog does not raise it.
        /// </summary>
        public event Action<bool> Closed;

        private void ChangePasswordWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Both logical focus and keyboard focus go to the old-password box so the user can
            // type at once.
            oldPass.ContentPasswordBox.Focus();
            Keyboard.Focus(oldPass.ContentPasswordBox);

            var viewModel = DataContext as ChangePasswordViewModel;
            if (viewModel != null)
            {
                // Lets the view model post work onto this control's UI dispatcher.
                viewModel.Dispatcher = new WpfEventDispatcher(Dispatcher);
                // Maps the view model's boolean outcome onto the host's dialog result: true
                // reports Yes, false reports No.
                viewModel.CloseDialog = isSuccess => CloseTheDialog(isSuccess ? ModalDialogResult.Yes : ModalDialogResult.No);
                // Lets the view model trigger the same background pre-validation again later.
                viewModel.PreValidateAsync = preValidateAsync;
            }

            // Runs once on load even when no view model was found; updatePasswords then returns
            // early on its own.
            preValidateAsync();
        }

        private void preValidateAsync()
        {
            // Validator.PreValidatePassword runs on a task started after the continuation is
            // attached; with no continuation options, the continuation runs whether the task
            // finished normally or faulted.
            Task tsk = new Task(Validator.PreValidatePassword);
            tsk.ContinueWith(oldTsk =>
            {
                // The continuation runs off the UI thread, so updatePasswords, which touches
                // controls, is queued with BeginInvoke instead of being called directly.
                if (Dispatcher != null)
                    Dispatcher.BeginInvoke(new Action(updatePasswords));
            });
            tsk.Start();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Marking the key handled stops Escape from travelling further once it has closed
                // the dialog with Exit.
                e.Handled = true;
                CloseTheDialog(ModalDialogResult.Exit);
            }
        }

        private void changePassword_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ChangePasswordViewModel))
                return;
            var settVm = DataContext as ChangePasswordViewModel;
            // In close-only or finished mode the button no longer submits passwords; the command
            // receives this control instead of a password pair.
            if (settVm.CloseOnlyMode || settVm.FinishedMode)
            {
                settVm.ChangePasswordCommand.Execute(this);
                return;
            }

            // The view model receives each box's SecurePassword before any check, so its copies
            // are current even when a check below returns early.
            settVm.OldPassword = oldPass.ContentPasswordBox.SecurePassword;
            settVm.NewPassword = newPass.ContentPasswordBox.SecurePassword;
            settVm.NewPasswordAgain = newPassAgain.ContentPasswordBox.SecurePassword;

            // A confirmation mismatch stops here with an error box, before strength is checked at
            // all.
            if (!ContextEnvironment.GetPasswordFromPasswordBox(newPass).SecureStringEquals(ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain)))
            {
                MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.ChangePassword_NewPasswordsDontMatch, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                return;
            }

            PasswordValidationResult res;
            DotNetApiInterface.APasswordValidationResult regRes;
            res = Validator.ValidatePassword(ContextEnvironment.GetPasswordFromPasswordBox(newPass), out regRes);
            // Only an Invalid result stops submission at this point; any other result reaches the
            // command.
            if (res == PasswordValidationResult.Invalid)
            {
                MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.ChangePassword_NewPasswordsAreInvalid + Consts.PasswordHintDefaultText, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                return;
            }

            // The command gets a two-element array: index 0 is the old password, index 1 the new
            // one.
            settVm.ChangePasswordCommand.Execute(new SecureString[] { ContextEnvironment.GetPasswordFromPasswordBox(oldPass), ContextEnvironment.GetPasswordFromPasswordBox(newPass) });
        }

        /// <summary>
        /// Recomputes all feedback from the boxes' current content in stages: grade the password,
        /// set the strength flag, build hint text for the new box, then decide the confirmation
        /// box's state. It clears fields when the new box is empty or the result is invalid.
        /// </summary>
        private void updatePasswords()
        {
            var settVm = DataContext as ChangePasswordViewModel;
            if (settVm == null) return;

            // Returns without changes if any of the three password controls is missing.
            if (newPass == null || newPassAgain == null || oldPass == null)
                return;
            PasswordValidationResult res;
            DotNetApiInterface.APasswordValidationResult regRes;

            res = Validator.ValidatePassword(ContextEnvironment.GetPasswordFromPasswordBox(newPass), out regRes);
            // Problems may be null; pbIsNok is true only when at least one pattern problem was
            // reported.
            bool pbIsNok = regRes.Problems != null && regRes.Problems.Length > 0;
            // Bruteforce is only a starting value; okProblem is read below only when pbIsNok is
            // true, and by then it holds the first problem's pattern.
            PasswordPattern okProblem = PasswordPattern.Bruteforce;
            if (pbIsNok)
                okProblem = regRes.Problems[0].Pattern; //as we use password feedback, the first element sorted by average guesses is the biggest risk

            // Invalid and InvalidCharacter mark the password red and not okay. Every other result
            // is okay, and Fair, Good and Great get their colour further down, while Weak leaves
            // the colour as it was.
            switch (res)
            {
                case PasswordValidationResult.Invalid:
                case PasswordValidationResult.InvalidCharacter:
                    {
                        settVm.PasswordStateColor = PasswordBoxStateColors.Red;
                        settVm.PasswordStateOkay = false;
                        break;
                    }
                default:
                    {
                        settVm.PasswordStateOkay = true;
                        break;
                    }
            }

            // Hints are reset to the neutral default first so that text from an earlier keystroke
            // does not survive; the branches below overwrite it as needed.
            newPass.HintText = Consts.PasswordHintDefaultText;
            newPass.HintTextSecondary = "";
            newPass.HintForeground = (SolidColorBrush)Application.Current.Resources["ZenlavoDarkGray_opacity"];

            if (res == PasswordValidationResult.Invalid || res == PasswordValidationResult.Weak)
            {
                newPass.HintText = res == PasswordValidationResult.Invalid ? Properties.Resources.Registration_PasswordValidation_Invalid : Properties.Resources.Registration_PasswordValidation_Weak;
                newPass.HintForeground = (SolidColorBrush)Application.Current.Resources["ZenlavoRed"];

                // Unmet length or character-class criteria take priority. Pattern feedback is
                // shown only when every criterion is met.
                if (!Validator.MeetsCriteria(regRes.Criteria))
                {
                    // isFirst decides whether the next item gets a separator or opens the list.
                    // Example: too few lowercase and uppercase characters gives the capitalised
                    // lowercase text, then ", " and the short uppercase text.
                    bool isFirst = true;
                    newPass.HintTextSecondary = string.Empty;
                    // The colon joins the main hint to the list built in HintTextSecondary.
                    newPass.HintText += ":";
                    if (regRes.Criteria.ActualCharacterCount < regRes.Criteria.MinimumCharacterCount)
                    {
                        newPass.HintTextSecondary += Properties.Resources.Registration_PasswordValidation_MinChars;
                        isFirst = false;
                    }

                    if (regRes.Criteria.ActualLowerCaseCharacterCount < regRes.Criteria.MinimumLowerCaseCharacterCount)
                    {
                        newPass.HintTextSecondary += !isFirst ? ", " + Properties.Resources.Registration_PasswordValidation_LowercaseChars : Properties.Resources.Registration_PasswordValidation_LowercaseChars.CapitalizeFirstCharacter();
                        isFirst = false;
                    }

                    if (regRes.Criteria.ActualUpperCaseCharacterCount < regRes.Criteria.MinimumUpperCaseCharacterCount)
                    {
                        newPass.HintTextSecondary += !isFirst ? ", " + Properties.Resources.Registration_PasswordValidation_UppercaseChars_Short : Properties.Resources.Registration_PasswordValidation_UppercaseChars;  
                        isFirst = false;
                    }

                    if (regRes.Criteria.ActualDigitCount < regRes.Criteria.MinimumDigitCount)
                    {
                        newPass.HintTextSecondary += !isFirst ? " " + Properties.Resources.Registration_PasswordValidation_Numbers_Short : Properties.Resources.Registration_PasswordValidation_Numbers;
                        isFirst = false;
                    }
                }
                else if (pbIsNok)
                {
                    // Each listed pattern sets its own secondary message and appends a colon to
                    // the main hint. Any other pattern leaves the secondary text empty from the
                    // reset above and the hint without a colon.
                    switch (okProblem)
                    {
                        case PasswordPattern.Dictionary:
                            {
                                newPass.HintTextSecondary = Properties.Resources.Registration_PasswordValidation_Dictionary;
                                newPass.HintText += ":";
                                break;
                            }
                        case PasswordPattern.Leet:
                            {
                                newPass.HintTextSecondary = Properties.Resources.Registration_PasswordValidation_Leet;
                                newPass.HintText += ":";
                                break;
                            }
                        case PasswordPattern.Spatial:
                            {
                                newPass.HintTextSecondary = Properties.Resources.Registration_PasswordValidation_Spatial;
                                newPass.HintText += ":";
                                break;
                            }
                        case PasswordPattern.Repeat:
                            {
                                newPass.HintTextSecondary = Properties.Resources.Registration_PasswordValidation_Repeat;
                                newPass.HintText += ":";
                                break;
                            }
                        case PasswordPattern.Sequence:
                            {
                                newPass.HintTextSecondary = Properties.Resources.Registration_PasswordValidation_Sequence;
                                newPass.HintText += ":";
                                break;
                            }
                        case PasswordPattern.Digit:
                            {
                                newPass.HintTextSecondary = Properties.Resources.Registration_PasswordValidation_Digits;
                                newPass.HintText += ":";
                                break;
                            }
                        case PasswordPattern.Year:
                            {
                                newPass.HintTextSecondary = Properties.Resources.Registration_PasswordValidation_Year;
                                newPass.HintText += ":";
                                break;
                            }
                        case PasswordPattern.Date:
                            {
                                newPass.HintTextSecondary = Properties.Resources.Registration_PasswordValidation_Date;
                                newPass.HintText += ":";
                                break;
                            }
                        case PasswordPattern.Bruteforce:
                            {
                                newPass.HintTextSecondary = Properties.Resources.Registration_PasswordValidation_Bruteforce;
                                newPass.HintText += ":";
                                break;
                            }
                    }
                }
            }
            else if (res == PasswordValidationResult.InvalidCharacter)
            {
                // Illegal characters are shown as invalid, with a specific secondary message in
                // red.
                newPass.HintText = Properties.Resources.Registration_PasswordValidation_Invalid;
                newPass.HintTextSecondary = Properties.Resources.Registration_PasswordValidation_IllegalChars;
                newPass.HintForeground = (SolidColorBrush)Application.Current.Resources["ZenlavoRed"];
            }
            else if (res != PasswordValidationResult.Invalid &&
                res != PasswordValidationResult.Weak &&
                res != PasswordValidationResult.InvalidCharacter)
            {
                // Fair, Good and Great set both the hint and the box colour; the secondary line is
                // cleared for all three.
                switch (res)
                {
                    case PasswordValidationResult.Fair:
                        newPass.HintText = Properties.Resources.Registration_PasswordValidation_Fair;
                        newPass.HintForeground = (SolidColorBrush)Application.Current.Resources["ZenlavoOrange"];
                        settVm.PasswordStateColor = PasswordBoxStateColors.Orange;
                        break;
                    case PasswordValidationResult.Good:
                        newPass.HintText = Properties.Resources.Registration_PasswordValidation_Good;
                        newPass.HintForeground = (SolidColorBrush)Application.Current.Resources["ZenlavoGreen"];
                        settVm.PasswordStateColor = PasswordBoxStateColors.Green;
                        break;
                    case PasswordValidationResult.Great:
                        newPass.HintText = Properties.Resources.Registration_PasswordValidation_Great;
                        newPass.HintForeground = (SolidColorBrush)Application.Current.Resources["ZenlavoGreen"];
                        settVm.PasswordStateColor = PasswordBoxStateColors.Green;
                        break;
                }
                newPass.HintTextSecondary = string.Empty;
            }

            // With the new box empty, both fields go back to neutral and the confirmation box is
            // not compared.
            if (ContextEnvironment.GetPasswordFromPasswordBox(newPass) == null || ContextEnvironment.GetPasswordFromPasswordBox(newPass).Length == 0)
            {
                // First textbox is empty
                EraseFields(settVm, false);
                EraseFields(settVm, true);
                return;
            }

            // An invalid new password keeps its red hint, while the confirmation field is reset
            // and not compared.
            if (res == PasswordValidationResult.Invalid || res == PasswordValidationResult.InvalidCharacter)
            {
                EraseFields(settVm, true);
                return;
            }

            // SecureStringEquals compares the contents of the two boxes; a match here means the
            // new password is non-empty and not invalid.
            if (ContextEnvironment.GetPasswordFromPasswordBox(newPass).SecureStringEquals(ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain)))
            {
                // textbox both exist, length 100%, but is not invalid
                settVm.ConfirmPasswordStateColor = PasswordBoxStateColors.Green;
                settVm.ConfirmPasswordStateOkay = true;
                newPassAgain.HintText = Properties.Resources.Registration_PasswordValidation_Match;
                newPassAgain.HintForeground = (SolidColorBrush)Application.Current.Resources["ZenlavoGreen"];
            }
            else if (ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain) != null
                && ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain).Length != 0)
            {
                // textbox both exist, length is more than zero, but content does not match
                settVm.ConfirmPasswordStateColor = PasswordBoxStateColors.Red;
                settVm.ConfirmPasswordStateOkay = false;
                newPassAgain.HintText = Properties.Resources.Registration_PasswordValidation_DoesNotMatch;
                newPassAgain.HintForeground = (SolidColorBrush)Application.Current.Resources["ZenlavoRed"];
            }
            else if (ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain) == null ||
                ContextEnvironment.GetPasswordFromPasswordBox(newPassAgain).Length == 0)
            {
                // second textbox has zero length
                EraseFields(settVm, true);
            }
        }

        /// <summary>
        /// Resets one field to neutral. With isConfirmField false, it clears the new-password
        /// colour and sets its okay flag to null instead of true or false; with true, it clears the
        /// confirmation colour, flag and hint.
        /// </summary>
        private void EraseFields(ChangePasswordViewModel settVm, bool isConfirmField)
        {
            if (!isConfirmField)
            {
                settVm.PasswordStateColor = PasswordBoxStateColors.None;
                settVm.PasswordStateOkay = null;

                // The default hint comes back only when the box's SecurePassword is empty.
                if (newPass.ContentPasswordBox.SecurePassword.Length == 0)
                {
                    newPass.HintText = Consts.PasswordHintDefaultText;
                    newPass.HintTextSecondary = "";
                    newPass.HintForeground = (SolidColorBrush)Application.Current.Resources["ZenlavoDarkGray_opacity"];
                }
            }
            else
            {
                settVm.ConfirmPasswordStateColor = PasswordBoxStateColors.None;
                settVm.ConfirmPasswordStateOkay = null;
                newPassAgain.HintText = string.Empty;
                newPassAgain.HintForeground = (SolidColorBrush)Application.Current.Resources["ZenlavoGreen"];
            }
        }


        #region dialoghost

        /// <summary>
        /// Reports the result to the host, which closes the dialog; Closed is not raised on this
        /// path.
        /// </summary>
        private void CloseTheDialog(ModalDialogResult res)
        {
            HostWindow.ReportBlockingDialogResultAndClose(res);
        }

        #region textboxchanged events

        private void newPass_PasswordContentChanged(object sender, RoutedEventArgs e)
        {
            updatePasswords();
        }

        private void newPassAgain_PasswordContentChanged(object sender, RoutedEventArgs e)
        {
            updatePasswords();
        }
        #endregion

        public void Close(bool blockingClose)
        {
            // blockingClose is not read; this path always closes through the host without a result
            // and then raises Closed with true.
            HostWindow.CloseWithoutReportingNonblockingDialogResult(); //passwordbox wouldnt deattach SecureString
            if (Closed != null) Closed(true);
        }

        public bool CanClose()
        {
            return false;
        }

        #endregion

        public int IsTopAligned()
        {
            return -1;
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Both the close and cancel buttons take the same path through Close(true).
            Close(true);
        }

        private void CanceWinButton_Click(object sender, RoutedEventArgs e)
        {
            Close(true);
        }
    }
}
