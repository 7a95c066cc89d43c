/*
 * Runs the two-factor verification step of sign-in, and of a password change. The constructor
 * wires the view model's commands: choosing a channel calls selectVerificationMode, which asks
 * Global to select that channel, and submitting a code calls verify. verify sends the code to the
 * core off the GUI thread. If the code is accepted, it either changes the password, when
 * prepareForChangePassword has switched the mode on, or logs in again with the stored Credentials,
 * then switches to the main window or back to login. Prepare rebuilds the view model from the
 * two-factor options in the auth handler's state record. Global and Credentials are read without
 * null checks, so they must be assigned before Prepare runs or any command fires.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using SmartFormat.Utilities;
using System;
using System.Security;
using System.Windows.Controls;
using System.Windows.Threading;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.GuiModel.Login;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;

namespace WinGuiV4.GuiModel
{
    public class TwoFactorAuthModel : ModelBase
    {
        /// <summary>
        /// Password to set after a successful code in change-password mode; assigned only by
        /// prepareForChangePassword and read only in verify's success branch.
        /// </summary>
        private SecureString newPass;

        public GlobalObjects Global { get; set; }
        public RegisterCredentials Credentials { get; set; }
        public TwoFactorAuthViewModel TwoFactorAuthVM { get; set; }

        /// <summary>
        /// Chooses verify's path after an accepted code: change the password, or log in. The
        /// constructor and Prepare both reset it to false, so prepareForChangePassword only has an
        /// effect if it is called after Prepare.
        /// </summary>
        public bool ChangePasswordMode { get; protected set; }

        public TwoFactorAuthModel()
            : base()
        {
            // Prepare calls Initialize again, so the view model is reset each time the screen is
            // prepared, not only here.
            TwoFactorAuthVM = new TwoFactorAuthViewModel();
            TwoFactorAuthVM.Initialize();
            ChangePasswordMode = false;

            //COMMANDS
            TwoFactorAuthVM.VerifyTheCodeCommand = new DelegateCommand((a) =>
            {
                // The channel comes from the view model's current mode, and the typed code and
                // selected identifier are converted to SecureString before the call.
                verify(TwoFactorAuthVM.VerificationMode, TwoFactorAuthVM.TwoFactorVerificationCode.ToSecureString(), TwoFactorAuthVM.SelectedIdentifier.ToSecureString());
            });
            TwoFactorAuthVM.VerifyViaEmailCommand = new DelegateCommand((mail) =>
            {
                // A null or non-string parameter fails the type test, so the command returns
                // without changing mode or contacting the core.
                if (!(mail is string))
                    return;

                // The view switches to the email mode before the core is asked to select it;
                // selectVerificationMode shows any error that follows.
                TwoFactorAuthVM.SetMode(TwoFactorType.Email);
                selectVerificationMode(TwoFactorType.Email, (mail as string).ToSecureString());

            });
            TwoFactorAuthVM.VerifyViaAuthenticatorCommand = new DelegateCommand((a) =>
            {
                TwoFactorAuthVM.SetMode(TwoFactorType.Authenticator);
                // Authenticator codes need no destination, so an empty SecureString is sent as the
                // identifier; the one-time-password command below does the same.
                selectVerificationMode(TwoFactorType.Authenticator, new SecureString());
            });
            TwoFactorAuthVM.VerifyViaSmsCommand = new DelegateCommand((phone) =>
            {
                if (!(phone is string))
                    return;

                TwoFactorAuthVM.SetMode(TwoFactorType.Sms);
                selectVerificationMode(TwoFactorType.Sms, (phone as string).ToSecureString());

            });
            TwoFactorAuthVM.VerifyViaVoiceCommand = new DelegateCommand((phone) =>
            {
                if (!(phone is string))
                    return;

                TwoFactorAuthVM.SetMode(TwoFactorType.Voice);
                selectVerificationMode(TwoFactorType.Voice, (phone as string).ToSecureString());
            });
            TwoFactorAuthVM.VerifyViaOneTimePasswordCommand = new DelegateCommand((a) =>
            {
                TwoFactorAuthVM.SetMode(TwoFactorType.OneTimePassword);
                selectVerificationMode(TwoFactorType.OneTimePassword, new SecureString());
            });


            TwoFactorAuthVM.BackToLoginCommand = new DelegateCommand((a) =>
            {
                // Passing true logs the current session out before the login window is shown.
                goToLoginWindow(true);
            });
            TwoFactorAuthVM.BackToVerificationCommand = new DelegateCommand((a) =>
            {
                // Returns to the view for the last channel recorded in VerificationMode, without
                // contacting the core.
                TwoFactorAuthVM.SetMode(TwoFactorAuthVM.VerificationMode);
            });
        }

        /// <summary>
        /// Sets Verifying, then runs ExecuteSendTwoFactorResponse through CallALongRunningProcess.
        /// The second delegate handles the result, and the third clears Verifying. Window switches
        /// and dialogs are posted through RunOnGui, while view-model flags are set directly in the
        /// callbacks.
        /// </summary>
        private void verify(TwoFactorType type, SecureString code, SecureString id)
        {
            TwoFactorAuthVM.Verifying = true;

            AsyncExtension.CallALongRunningProcess<IGarrimexError>
                //The function to run a bit longer
                (
                    () => { return Global.ExecuteSendTwoFactorResponse(type, code); },
                    //What to do with the result
                    (res) =>
                    {
                        if (!res.IsError)
                        {
                            if (ChangePasswordMode)
                            {
                                // Verifying is swapped for ChangingPassword so the view can show
                                // that the password change, not the code check, is in progress.
                                TwoFactorAuthVM.Verifying = false;
                                TwoFactorAuthVM.ChangingPassword = true;
                                try
                                {
                                    // The old password comes from the stored Credentials and the
                                    // new one from newPass, which prepareForChangePassword set.
                                    var cp = Global.ExecuteChangePassword(Credentials.Password, newPass);
                                    if (cp.IsError)
                                    {
                                        Global.LogACoreError(cp);
                                        Global.Log(true, "Failed to change password! Core error: " + cp.ErrorString, WinguiErrorCodes.ChangePasswordError, LogSeverity.ERROR, cp);
                                        RunOnGui(() =>
                                            {
                                                MessageBoxShows.ShowUnknownErrorDialog(
                                                    Properties.Resources.TwoFactor_FailedToChangePasswordAfter2FA,
                                                    Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error, doSend: true);
                                            });
                                        // This return still runs the finally block, so a failed
                                        // change also ends with the switch to the main window,
                                        // after the error dialog has been queued.
                                        return;
                                    }

                                    RunOnGui(() =>
                                        {
                                            MessageBoxShows.ShowUnknownErrorDialog(
                                                Properties.Resources.ChangePassword_Successful,
                                                Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Success);
                                        });
                                }
                                finally
                                {
                                    // Runs whether or not the change succeeded. The main window is
                                    // opened with shouldInit false, so goToMainWindow
                                    // re-initializes the main model instead of building it from
                                    // scratch.
                                    TwoFactorAuthVM.ChangingPassword = false;
                                    RunOnGui(() =>
                                    {
                                        goToMainWindow(false);
                                        TwoFactorAuthVM.Verifying = false;
                                    });
                                }
                            }
                            else
                            {
                                IGarrimexError error;

                                TwoFactorAuthVM.Verifying = false;
                                TwoFactorAuthVM.LoggingIn = true;
                                // Login counts as successful only if the handler returns NoError
                                // and the out error also reports no error; anything else takes the
                                // else branch below.
                                if (Global.AuthHandlerModel.LoginWithCredentials(Credentials, ReasonToUseAuthHandler.TwoFactorRequired, out error) == AuthSessionResult.NoError && !error.IsError)
                                {
                                    if (TwoFactorAuthVM.RememberMeOnThisComputer)
                                    {
                                        // With remember-me checked, autologin data is saved in the
                                        // background.
                                        LoginModel.TrySaveAutologinDataAsync(Global, true);
                                    }
                                    else
                                    {
                                        using (IUserHandlerTransactions userHandler = Global.AuthHandler.GetUserHandler())
                                        using (IDeviceProfileTransactions deviceProfile = userHandler.GetDeviceProfile())
                                        {
                                            // Without remember-me, a new one-byte array is written
                                            // under the autologinenabled key of the device
                                            // profile, and the global flag is cleared. The data is
                                            // then saved, and stored login data is removed.
                                            deviceProfile.WriteAdditionalData(
                                                "autologinenabled", new byte[1]);
                                            App.Current.Global.GlobalSpecificData.AutologinEnabled = false;
                                            deviceProfile.SaveAdditionalData();
                                        }
                                        ContextEnvironment.RemoveLoginData();
                                    }
                                    RunOnGui(() =>
                                    {
                                        // shouldInit true runs the full main-model initialization,
                                        // which is needed after a fresh login.
                                        goToMainWindow(true);
                                        TwoFactorAuthVM.LoggingIn = false;
                                    });
                                }
                                else
                                {
                                    // The lambda is async so it can await the dialogs; RunOnGui
                                    // takes an Action, so any exception after an await is not
                                    // returned to this code.
                                    RunOnGui(async () =>
                                    {
                                        if (error != null)
                                        {
                                            switch (error.ErrorString.ToGarrimexErrorCode())
                                            {
                                                case GarrimexErrorCode.DeviceLimitIsHit:
                                                    // Asks whether to visit the account portal. If the
                                                    // user agrees, the devices page URL is fetched off
                                                    // the GUI thread, the page is opened, and the login
                                                    // window is shown.
                                                    if (await MessageBoxShows.ShowSomeQuestionDialogAsync(
                                                        Properties.Resources.TwoFactor_LoginFailedAfterTwoFactorBecauseOfDeviceLimit,
                                                        Properties.Resources.MessageBox_VisitAccount,
                                                        Properties.Resources.MessageBox_Cancel,
                                                        MessageBoxIconTypes.Warning))
                                                    {
                                                        AsyncExtension.CallALongRunningProcess<string>(() =>
                                                        {
                                                            string urlToGo;
                                                            Global.ExecuteGetAccountPortalUrl(out urlToGo, AccountPortalSubpage.Devices);
                                                            return urlToGo;
                                                        }, (urlToGo) =>
                                                        {
                                                            if (!string.IsNullOrEmpty(urlToGo))
                                                            {
                                                                CommonUtils.NavigateToWebsite(urlToGo);
                                                                RunOnGui(() =>
                                                                {
                                                                    goToLoginWindow(true);
                                                                });
                                                            }
                                                        });

                                                    }
                                                    else
                                                    {
                                                        goToLoginWindow(true);
                                                    }
                                                    // Logged after the question dialog closes, whichever
                                                    // answer was given.
                                                    Global.Log(true, "Device limit hit!", WinguiErrorCodes.LoginError, LogSeverity.WARN, error);
                                                    break;
                                                default:
                                                    // Any other login error shows a general failure
                                                    // dialog, clears LoggingIn, logs the error and
                                                    // returns to login with a logout.
                                                    await MessageBoxShows.ShowUnknownErrorDialogAsync(
                                                        Properties.Resources.TwoFactor_LoginFailedAfterTwoFactor,
                                                        Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error, doSend: true);
                                                    TwoFactorAuthVM.LoggingIn = false;
                                                    Global.Log(true, "Login failed after 2-factor!", WinguiErrorCodes.LoginError, LogSeverity.ERROR, error);
                                                    goToLoginWindow(true);
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            // Same outcome as the default case when the login call
                                            // gave no error object.
                                            await MessageBoxShows.ShowUnknownErrorDialogAsync(
                                                Properties.Resources.TwoFactor_LoginFailedAfterTwoFactor,
                                                Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error, doSend: true);
                                            Global.Log(true, "Login failed after 2-factor!", WinguiErrorCodes.LoginError, LogSeverity.ERROR, error);
                                            TwoFactorAuthVM.LoggingIn = false;
                                            goToLoginWindow(true);
                                        }
                                        
                                    });

                                }
                            }
                        }
                        //Something went wrong
                        else if (res.IsError)
                        {
                            // A rejected code is handled on the GUI thread. Too many attempts,
                            // unauthorized and session timeout all log out and return to login,
                            // while any other error leaves the user on this screen to try again.
                            RunOnGui(async () =>
                                {
                                    switch (res.ErrorString.ToGarrimexErrorCode())
                                    {
                                        case GarrimexErrorCode.TwoFactorTooManyFailedAttempts:
                                            await MessageBoxShows.ShowUnknownErrorDialogAsync(
                                                Properties.Resources.TwoFactor_TooManyFailedAttempts,
                                                Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error);
                                            goToLoginWindow(true);
                                            break;
                                        case GarrimexErrorCode.TwoFactorUnauthorized:
                                            await MessageBoxShows.ShowUnknownErrorDialogAsync(
                                                Properties.Resources.TwoFactor,
                                                Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error);
                                            goToLoginWindow(true);
                                            break;
                                        case GarrimexErrorCode.SessionTimeoutRequired:
                                            await MessageBoxShows.ShowUnknownErrorDialogAsync(
                                                Properties.Resources.TwoFactor_FailedBecauseOfSessionTimeout,
                                                Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error);
                                            goToLoginWindow(true);
                                            break;
                                        default:
                                            await MessageBoxShows.ShowUnknownErrorDialogAsync(
                                                Properties.Resources.TwoFactor_FailedGeneral,
                                                Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error);
                                            break;
                                    }
                                    // Reached in every case above after the dialog closes, so the
                                    // verifying state is cleared even when the window has already
                                    // been switched.
                                    TwoFactorAuthVM.Verifying = false;

                                });
                            // Runs straight away, before the queued dialog appears, because
                            // RunOnGui only posts the task.
                            Global.Log(true, "Failed to verify 2-factor! " + res.ErrorString, WinguiErrorCodes.LoginError, LogSeverity.ERROR, res);
                        }
                    },
                    () => //What to do (additionally) in every case
                    {
                        // Clears the flag once the background call has finished, in addition to
                        // the resets done inside the branches.
                        TwoFactorAuthVM.Verifying = false;
                    }
                );
        }

        /// <summary>
        /// Runs synchronously on the thread that invoked the command. A session timeout sends the
        /// user back to login with a logout, while any other error shows a dialog and returns
        /// false.
        /// </summary>
        private bool selectVerificationMode(TwoFactorType type, SecureString id)
        {
            IGarrimexError select = Global.ExecuteSelectTwoFactor(type, id);
            if (select.IsError && (select.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.SessionTimeoutRequired))
            {
                RunOnGui(() =>
                {
                    goToLoginWindow(true);
                });
            }
            else if (select.IsError)
            {
                RunOnGui(() =>
                {
                    MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.TwoFactor_FailedToSelectOption, Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error, doSend: true);
                });
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the main window first, so the initializer's callback can switch to it. With
        /// shouldInit, a false result or any exception from InitializeMainModel is logged as fatal.
        /// An error dialog is then shown, and all models are deinitialized with a one-second limit
        /// before the application shuts down. Without shouldInit, the main model is re-initialized
        /// and the window is shown directly. The method is async void, so callers do not wait for
        /// it.
        /// </summary>
        private async void goToMainWindow(bool shouldInit = true)
        {
            MainWindow window = new MainWindow();

            if (shouldInit)
            {
                bool ret = false;
                
                try
                {
                    ret = ModelInitializer.InitializeMainModel(Global, false, () =>
                    {
                        WindowsSwitcher.Switch(window);
                    });
                }
                catch (IGarrimexError error)
                {
                    Global.Log(true, "Failed to initialize main model (garrimex exception), cannot login!", WinguiErrorCodes.LoginError, LogSeverity.FATAL, error);
                    ret = false;
                }
                catch (Exception ex2)
                {
                    Global.Log(true, "Failed to initialize main model (exception), cannot login!", ex2, WinguiErrorCodes.LoginError, LogSeverity.FATAL);
                    ret = false;
                }

                if (ret)
                {
                    // Leave is only called once initialization has reported success.
                    Leave();
                }
                else
                {
                    Global.Log(true, "Login failed! (unable to switch to main window)", WinguiErrorCodes.StateRelatedError, LogSeverity.FATAL, null);
                    await MessageBoxShows.ShowUnknownErrorDialogAsync(
                        Properties.Resources.TwoFactor_FailedToGoToMainWindow,
                        Properties.Resources.MessageBox_OK, WinGuiV4.ViewModel.MessageBoxIconTypes.Error, true);
                    ModelInitializer.DeinitializeAllModelsAsync(TimeSpan.FromSeconds(1), ShutdownType.ShutdownApplication);
                }
            }
            else
            {
                Leave();
                ModelInitializer.ReinitMainModel();
                WindowsSwitcher.Switch(window);
            }
        }

        /// <summary>
        /// Logout exceptions are swallowed, so the switch to the login window happens even if
        /// logout fails. The login model is initialized before the window is switched.
        /// </summary>
        private void goToLoginWindow(bool shouldLogout)
        {
            if (shouldLogout)
            {
                try
                {
                    Global.ExecuteLogout(LogoutMode.LogoutCurrent);
                }
                catch
                {
                }

            }

            LoginWindow window = new LoginWindow();
            ModelInitializer.InitializeLoginModel(Global);
            WindowsSwitcher.Switch(window);
        }

        public override void PrepOnce()
        {
        }

        /// <summary>
        /// Resets the view model and the mode, then sets an availability flag for each option the
        /// state record lists. Phone identifiers are added for SMS and voice, and mail addresses
        /// for email. If several options are marked default, the last one wins. For example,
        /// options [Sms default, Email] give AvailableSms and AvailableEmail true, Default Sms, and
        /// OpenDefault opens SMS.
        /// </summary>
        public override void Prepare()
        {
            TwoFactorAuthVM.Initialize();
            ChangePasswordMode = false;

            TwoFactorOption[] options = Global.AuthHandler.StateRecordAction((sr) =>
            {
                return sr.Data.TwoFactorOptions;
            });

            foreach (var option in options)
            {
                switch (option.Type)
                {
                    case TwoFactorType.Sms:
                        TwoFactorAuthVM.AvailableSms = true;
                        if (option.IsDefault)
                            TwoFactorAuthVM.Default = TwoFactorType.Sms;
                        TwoFactorAuthVM.MaybeAddIdentifiers(option.Identifiers, option.PrimaryIdentifier);
                        break;
                    case TwoFactorType.Voice:
                        TwoFactorAuthVM.AvailableVoice = true;
                        if (option.IsDefault)
                            TwoFactorAuthVM.Default = TwoFactorType.Voice;
                        TwoFactorAuthVM.MaybeAddIdentifiers(option.Identifiers, option.PrimaryIdentifier);
                        break;
                    case TwoFactorType.Email:
                        TwoFactorAuthVM.AvailableEmail = true;
                        if (option.IsDefault)
                            TwoFactorAuthVM.Default = TwoFactorType.Email;
                        TwoFactorAuthVM.MaybeAddMails(option.Identifiers, option.PrimaryIdentifier);
                        break;
                    case TwoFactorType.Authenticator:
                        TwoFactorAuthVM.AvailableAuthenticator = true;
                        if (option.IsDefault)
                            TwoFactorAuthVM.Default = TwoFactorType.Authenticator;
                        break;
                    case TwoFactorType.OneTimePassword:
                        TwoFactorAuthVM.AvailableOneTimePassword = true;
                        if (option.IsDefault)
                            TwoFactorAuthVM.Default = TwoFactorType.OneTimePassword;
                        break;
                    default:
                        // An unknown type throws before OpenDefault and base.Prepare run, so the
                        // screen is left only partly prepared.
                        throw new ArgumentOutOfRangeException("Type", "This two factor option type is unknown!");
                }
            }

            TwoFactorAuthVM.OpenDefault();

            base.Prepare();
        }

        public override void Leave()
        {
        }

        /// <summary>
        /// Posts the task asynchronously, by default at ApplicationIdle priority, so it runs after
        /// other pending dispatcher work. If the view model has no dispatcher, the task is not run
        /// at all.
        /// </summary>
        public override void RunOnGui(Action guiTask, DispatcherPriority prio = DispatcherPriority.ApplicationIdle)
        {
            if (TwoFactorAuthVM.Dispatcher != null)
            {
                TwoFactorAuthVM.Dispatcher.BeginInvoke(guiTask, prio);
            }
        }
        public void Clean()
        {

        }

        /// <summary>
        /// A null password leaves both the mode and the stored password unchanged. Otherwise the
        /// mode is turned on, so the next accepted code changes the password instead of logging in.
        /// </summary>
        internal void prepareForChangePassword(SecureString newPassword)
        {
            if (newPassword == null)
                return;

            ChangePasswordMode = true;
            this.newPass = newPassword;
        }
    }
}
