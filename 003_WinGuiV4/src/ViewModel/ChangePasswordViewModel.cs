using System;
using System.Security;
using System.Windows.Input;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using WinGuiV4.Windows;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The change-password dialog (ChangePasswordWindow): the view checks the new password with the validator, this model
    /// changes it through the core; an account with two-factor sign-in goes on to the two-factor page.
    /// </summary>
    public class ChangePasswordViewModel : ViewModelBase
    {
        private readonly GlobalObjects global;
        private readonly string userEmail;

        /// <summary>Set by the view: closes the dialog (true when the password was changed).</summary>
        public Action<bool> CloseDialog { get; set; }

        /// <summary>Set by the view: checks the typed passwords again.</summary>
        public Action PreValidateAsync { get; set; }

        public SecureString OldPassword { get; set; }
        public SecureString NewPassword { get; set; }
        public SecureString NewPasswordAgain { get; set; }

        public ICommand ChangePasswordCommand { get; private set; }

        PasswordBoxStateColors _passwordStateColor;
        public PasswordBoxStateColors PasswordStateColor
        {
            get { return this._passwordStateColor; }
            set
            {
                if (this._passwordStateColor == value) return;
                this._passwordStateColor = value;
                NotifyPropertyChanged("PasswordStateColor");
            }
        }

        bool? _passwordStateOkay;
        public bool? PasswordStateOkay
        {
            get { return this._passwordStateOkay; }
            set
            {
                if (this._passwordStateOkay == value) return;
                this._passwordStateOkay = value;
                NotifyPropertyChanged("PasswordStateOkay");
            }
        }

        PasswordBoxStateColors _confirmPasswordStateColor;
        public PasswordBoxStateColors ConfirmPasswordStateColor
        {
            get { return this._confirmPasswordStateColor; }
            set
            {
                if (this._confirmPasswordStateColor == value) return;
                this._confirmPasswordStateColor = value;
                NotifyPropertyChanged("ConfirmPasswordStateColor");
            }
        }

        bool? _confirmPasswordStateOkay;
        public bool? ConfirmPasswordStateOkay
        {
            get { return this._confirmPasswordStateOkay; }
            set
            {
                if (this._confirmPasswordStateOkay == value) return;
                this._confirmPasswordStateOkay = value;
                NotifyPropertyChanged("ConfirmPasswordStateOkay");
            }
        }

        bool _changingPassword;
        public bool ChangingPassword
        {
            get { return this._changingPassword; }
            set
            {
                if (this._changingPassword == value) return;
                this._changingPassword = value;
                NotifyPropertyChanged("ChangingPassword");
                NotifyPropertyChanged("PasswordChangeButtonText");
            }
        }

        /// <summary>The password was changed: the button closes the dialog.</summary>
        bool _finishedMode;
        public bool FinishedMode
        {
            get { return this._finishedMode; }
            set
            {
                if (this._finishedMode == value) return;
                this._finishedMode = value;
                NotifyPropertyChanged("FinishedMode");
                NotifyPropertyChanged("PasswordChangeButtonText");
            }
        }

        /// <summary>The view's other mode in which the button only ends the dialog; nothing present enters it.</summary>
        public bool CloseOnlyMode { get; set; }

        public string PasswordChangeButtonText
        {
            get
            {
                if (this.FinishedMode)
                    return Resources.ChangePassword_ChangeButtonWhenDone;
                return this.ChangingPassword ? Resources.ChangePassword_ChangingButton : Resources.ChangePassword_ChangeButton;
            }
        }

        public ChangePasswordViewModel(GlobalObjects global, string userEmail)
        {
            this.global = global;
            this.userEmail = userEmail;

            ChangePasswordCommand = new DelegateCommand(param =>
            {
                if (this.FinishedMode || this.CloseOnlyMode)
                {
                    this.CloseDialog.SafeInvoke(this.FinishedMode);
                    return;
                }

                var passwords = param as SecureString[];
                if (passwords == null || passwords.Length != 2 || this.ChangingPassword)
                    return;

                this.ChangingPassword = true;
                AsyncExtension.CallALongRunningProcess(() => this.global.ExecuteChangePassword(passwords[0], passwords[1]),
                    error => runOnGui(() => passwordChangeFinished(error, passwords[0], passwords[1])),
                    () => runOnGui(() => passwordChangeFinished(WinZenlavoError.CreateUnknownError("Password change failed."), passwords[0], passwords[1])));
            });
        }

        private void runOnGui(Action action)
        {
            if (this.Dispatcher != null)
                this.Dispatcher.BeginInvoke(action);
            else
                App.Current.Dispatcher.BeginInvoke(action);
        }

        private void passwordChangeFinished(IGarrimexError error, SecureString oldPassword, SecureString newPassword)
        {
            this.ChangingPassword = false;

            if (error == null || !error.IsError)
            {
                this.FinishedMode = true;
                MessageBoxShows.ShowUnknownErrorDialog(Resources.ChangePassword_Successful, Resources.MessageBox_OK, MessageBoxIconTypes.Success);
                return;
            }

            this.global.LogACoreError(error);
            switch (error.ErrorCode)
            {
                case GarrimexErrorCode.LowLevelTwoFactorRequired:
                    // the change is finished by the two-factor page (TwoFactorAuthModel in change-password mode)
                    this.CloseDialog.SafeInvoke(false);
                    var window = new TwoFactorAuthWindow();
                    ModelInitializer.InitializeTwoFactorAuthenticationModel(this.global, new RegisterCredentials { UserEmail = this.userEmail, Password = oldPassword }, newPassword);
                    WindowsSwitcher.Switch(window);
                    return;
                case GarrimexErrorCode.NetworkConnectionError:
                case GarrimexErrorCode.NetworkUnknownError:
                case GarrimexErrorCode.NetworkError:
                case GarrimexErrorCode.NoInternetConnection:
                case GarrimexErrorCode.Garrimex_Error_Network_Error:
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.ChangePassword_FailedNetwork, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                    break;
                case GarrimexErrorCode.InvalidPasswordChar:
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.ChangePassword_NewPasswordContainsInvalidChars, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                    break;
                default:
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.ChangePassword_UnknownErrorNormal, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, error.ErrorString);
                    break;
            }

            this.PreValidateAsync.SafeInvoke();
        }
    }
}
