using System;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel.Login
{
    /// <summary>
    /// The sign-in page's model: signs in with e-mail and password and goes on to the page the sign-in leads to
    /// (main window, two-factor, e-mail verification, policy pages) or shows why it failed.
    /// </summary>
    public class LoginModel : ModelBase
    {
        public GlobalObjects Global { get; set; }

        public LoginViewModel LoginVM { get; set; }

        public LoginModel()
        {
            LoginVM = new LoginViewModel();

            LoginVM.LoginCommand = new DelegateCommand(passwordBox =>
            {
                login(ContextEnvironment.GetPasswordFromPasswordBox(passwordBox as PasswordBox));
            });

            LoginVM.SignUpCommand = new DelegateCommand(a =>
            {
                var window = new RegisterWindow();
                Leave();
                ModelInitializer.InitializeRegisterModel(Global, false, string.IsNullOrEmpty(LoginVM.Email) ? null : LoginVM.Email);
                WindowsSwitcher.Switch(window);
            });
        }

        private void login(SecureString password)
        {
            if (LoginVM.IsBusy)
                return;

            string email = LoginVM.Email;
            if (string.IsNullOrWhiteSpace(email))
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.Login_EmailEmptyState, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                return;
            }
            email = email.Trim();
            if (password == null || password.Length == 0)
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.Login_EmptyPasswordState, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                return;
            }
            if (!Validator.ValidateEmail(email))
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.Login_WrongEmailFormat, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                return;
            }

            LoginVM.IsBusy = true;
            var creds = new RegisterCredentials { UserEmail = email, Password = password };
            bool rememberMe = LoginVM.RememberMe;
            IGarrimexError error = null;

            AsyncExtension.CallALongRunningProcess(
                () => Global.AuthHandlerModel.LoginWithCredentials(creds, ReasonToUseAuthHandler.LoginWithPasswordFailed, out error),
                (result) => RunOnGui(() => afterLogin(result, error, creds, rememberMe)),
                () => RunOnGui(() =>
                {
                    LoginVM.IsBusy = false;
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.Login_LoginFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                }));
        }

        private async void afterLogin(AuthSessionResult result, IGarrimexError error, RegisterCredentials creds, bool rememberMe)
        {
            switch (result)
            {
                case AuthSessionResult.NoError:
                    Global.GlobalSpecificData.LastLoggedInEmail = creds.UserEmail;
                    if (rememberMe)
                    {
                        TrySaveAutologinDataAsync(Global, false);
                    }
                    else
                    {
                        Global.GlobalSpecificData.AutologinEnabled = false;
                        ContextEnvironment.RemoveLoginData();
                    }
                    goToMainWindow();
                    return;
                case AuthSessionResult.TwoFactorRequired:
                    {
                        var window = new TwoFactorAuthWindow();
                        ModelInitializer.InitializeTwoFactorAuthenticationModel(Global, creds, null, rememberMe);
                        WindowsSwitcher.Switch(window);
                        LoginVM.IsBusy = false;
                        return;
                    }
                case AuthSessionResult.VerificationRequired:
                    {
                        var window = new VerificationWindow();
                        ModelInitializer.InitializeVerificationModel(Global, creds);
                        WindowsSwitcher.Switch(window);
                        LoginVM.IsBusy = false;
                        return;
                    }
                case AuthSessionResult.BadPassword:
                    LoginVM.IsBusy = false;
                    await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Login_WrongEmailOrPassword, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                    return;
                case AuthSessionResult.CredentialsNotSupplied:
                    LoginVM.IsBusy = false;
                    await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Login_EmptyPasswordState, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                    return;
            }

            LoginVM.IsBusy = false;
            var code = error != null && error.IsError ? error.ErrorCode : GarrimexErrorCode.Unknown;
            if (error != null && (error.HasCausedByOrSame(GarrimexErrorCode.Http11ClientProtocolError.ToString())
                || error.HasCausedByOrSame(GarrimexErrorCode.InvalidHttpResponseStatus.ToString())))
            {
                code = GarrimexErrorCode.Http11ClientProtocolError;
            }

            switch (code)
            {
                case GarrimexErrorCode.Login_invalid_login:
                    await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Login_WrongEmailOrPassword, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                    break;
                case GarrimexErrorCode.DeviceLimitIsHit:
                    if (await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.Login_DeviceLimitHit, Resources.MessageBox_VisitAccount, Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning))
                    {
                        AsyncExtension.CallALongRunningProcess<string>(() =>
                        {
                            string urlToGo;
                            Global.ExecuteGetAccountPortalUrl(out urlToGo, AccountPortalSubpage.Devices);
                            return urlToGo;
                        }, (urlToGo) =>
                        {
                            if (!string.IsNullOrEmpty(urlToGo))
                                CommonUtils.NavigateToWebsite(urlToGo);
                        });
                    }
                    Global.Log(true, "Device limit hit!", WinguiErrorCodes.LoginError, LogSeverity.WARN, error);
                    break;
                case GarrimexErrorCode.Http11ClientProtocolError:
                    await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Login_TimeError_Header, Resources.MessageBox_OK, MessageBoxIconTypes.Warning, false, Resources.Login_TimeError);
                    Global.Log(true, "Certificate error, wrong time!", WinguiErrorCodes.LoginError, LogSeverity.LogInfo, error);
                    break;
                case GarrimexErrorCode.AuthenticationProxyMissing:
                case GarrimexErrorCode.NetworkConnectionError:
                case GarrimexErrorCode.NetworkError:
                case GarrimexErrorCode.NoInternetConnection:
                case GarrimexErrorCode.Garrimex_Error_Network_Error:
                    await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Login_NetworkError, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                    break;
                case GarrimexErrorCode.LowLevelTwoFactorAuthenticationSetupRequiredByPolicy:
                    {
                        var model = new MustSetupTwoFactorModel(Global, null);
                        model.Prepare();
                        Leave();
                        WindowsSwitcher.Switch(new MustSetupTwoFactorWindow { DataContext = model.TwoFactorVM });
                        break;
                    }
                case GarrimexErrorCode.LowLevelClientIpAddressIsBlockedByPolicy:
                    goToPolicyConflict(PolicyConflictType.IpConflict, email: null);
                    break;
                case GarrimexErrorCode.LowLevelClientPlatformIsForbiddenByPolicy:
                    goToPolicyConflict(PolicyConflictType.PlatformDisabled, email: null);
                    break;
                case GarrimexErrorCode.LowLevelClientLocationIsBlockedByPolicy:
                    goToPolicyConflict(PolicyConflictType.RegionDisabled, email: null);
                    break;
                case GarrimexErrorCode.LowLevelUserIsDisabledByPolicy:
                    goToPolicyConflict(PolicyConflictType.UserDisabled, email: null);
                    break;
                default:
                    await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Login_LoginFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                    Global.Log(true, "Login failed (" + result + ")", WinguiErrorCodes.LoginError, LogSeverity.Warning, error);
                    break;
            }
        }

        private void goToPolicyConflict(PolicyConflictType conflictType, string email)
        {
            var model = new AdminPolicyModel(conflictType, Global, email, true);
            model.Prepare();
            Leave();
            WindowsSwitcher.Switch(new AdminPolicyConflictWindow { DataContext = model.AdminPolicyVM });
        }

        private async void goToMainWindow()
        {
            var window = new MainWindow();
            bool ret;
            try
            {
                ret = ModelInitializer.InitializeMainModel(Global, false, () =>
                {
                    WindowsSwitcher.Switch(window);
                });
            }
            catch (Exception ex)
            {
                Global.Log(true, "Failed to initialize main model, cannot login!", ex, WinguiErrorCodes.LoginError, LogSeverity.FATAL);
                ret = false;
            }

            LoginVM.IsBusy = false;
            if (ret)
            {
                Leave();
                return;
            }

            Global.Log(true, "Login failed! (unable to switch to main window)", WinguiErrorCodes.StateRelatedError, LogSeverity.FATAL, null);
            await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Login_FatalError, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true);
            ModelInitializer.DeinitializeAllModelsAsync(TimeSpan.FromSeconds(1), ShutdownType.ShutdownApplication);
        }

        /// <summary>
        /// Remembers the sign-in on this computer (the program signs in by itself at the next start); with <paramref name="noPrefs"/> only
        /// machine-wide, else the user's device profile keeps it too.
        /// </summary>
        public static Task TrySaveAutologinDataAsync(GlobalObjects global, bool noPrefs)
        {
            return AsyncExtension.CallALongRunningProcess(() =>
            {
                global.GlobalSpecificData.AutologinEnabled = true;
                if (noPrefs)
                    return;

                using (IUserHandlerTransactions userHandler = global.AuthHandler.GetUserHandler())
                using (IDeviceProfileTransactions deviceProfile = userHandler.GetDeviceProfile())
                {
                    deviceProfile.WriteAdditionalData("autologinenabled", new byte[] { 1 });
                    deviceProfile.SaveAdditionalData();
                }
            });
        }

        public override void PrepOnce()
        {
        }

        public override void Prepare()
        {
            if (Global.AuthHandlerModel == null)
                Global.AuthHandlerModel = new AuthHandlerModel(Global);

            LoginVM.IsBusy = false;
            if (string.IsNullOrEmpty(LoginVM.Email))
                LoginVM.Email = Global.GlobalSpecificData.LastLoggedInEmail;
            base.Prepare();
        }

        public override void Leave()
        {
        }

        public override void RunOnGui(Action guiTask, DispatcherPriority prio = DispatcherPriority.ApplicationIdle)
        {
            if (LoginVM.Dispatcher != null)
                LoginVM.Dispatcher.BeginInvoke(guiTask, prio);
        }
    }
}
