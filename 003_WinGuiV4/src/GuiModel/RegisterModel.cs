/*
 * Drives the registration window: the constructor builds the view model and binds its commands,
 * and sign-up checks the password and email, then runs a background register call whose result is
 * handled on the view model's dispatcher through RunOnGui. A success or terms-of-use result goes
 * to AfterSuccessfulRegister, which logs in in the background with the same email and password and
 * switches to the main, verification or login window. Global is not set here, so it must be
 * assigned before any command or Prepare call reads it. RegisterWindowVM.IsBusy works as a lock
 * that Register sets and the outcome branches clear.
 */
using System;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Properties;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.Timed;
using WinGuiV4.GuiModel.Login;
using WinGuiV4.ViewModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// Stores the credentials for registering.
    /// </summary>
    public class RegisterCredentials
    {
        /// <summary>
        /// Gets or sets the user email.
        /// </summary>
        public string UserEmail { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public SecureString Password { get; set; }
    }

    /// <summary>
    /// The register windows model.
    /// </summary>
    public class RegisterModel : ModelBase
    {
        /// <summary>
        /// Gets or sets the register window view model.
        /// </summary>
        public RegisterWindowViewModel RegisterWindowVM { get; set; }

        /// <summary>
        /// Gets or sets the global objects.
        /// </summary>
        public GlobalObjects Global { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterModel"/> class.
        /// </summary>
        public RegisterModel()
        {
            // The view model is created first because every command below is stored on it; the
            // lambdas capture this, so Global is read only when a command runs, not now.
            this.RegisterWindowVM = new RegisterWindowViewModel();

            // Back logs the login-button metric, starts a background logout through Leave, then
            // prepares the login model and swaps the window; the logout is not awaited, so the
            // switch can happen before it finishes.
            this.RegisterWindowVM.Back = new DelegateCommand(
                (arg) =>
                {
                    WinGuiV4.Utilities.UserSessionLogger.Instance.LogMetric(WinGuiV4.Utilities.TRGUIMetricsType.TR_GUI_METRICS_RegScreen_LoginButton, true);
                    this.Leave();
                    WinGuiV4.Windows.LoginWindow windows = new WinGuiV4.Windows.LoginWindow();
                    ModelInitializer.InitializeLoginModel(this.Global);
                    WindowsSwitcher.Switch(windows);
                });

            // Opens the password policy page in the external browser; no model state changes.
            this.RegisterWindowVM.PasswordPolicyCommand = new DelegateCommand(
                (arg) =>
                {
                    CommonUtils.NavigateToWebsite("https://www.vendor.example/faq/lost-password?3-register");
                });

            // Shows the confirmation message, then sends the deletion email for whatever is
            // currently in the Email field, on a background call; only a failed send is reported
            // back to the user.
            this.RegisterWindowVM.DeleteAccountCommand = new DelegateCommand(
                (arg) =>
                {
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.Registration_DeleteAccount_ConformMessage, Resources.MessageBox_OK);
                    AsyncExtension.CallALongRunningProcess<DotNetApiInterface.IGarrimexError>(
                    () =>
                    {
                        // Runs off the GUI thread, so it reads RegisterWindowVM.Email at that
                        // moment rather than a copy taken when the command started.
                        return this.Global.AuthHandler.SendDeletionEmail(this.Global.GlobalCanRunProvider, this.RegisterWindowVM.Email);
                    },
                    (result) => // code after successful async
                    {
                        if (result.IsError)
                        {
                            // The result callback may not be on the GUI thread, so the error
                            // dialog is posted to the dispatcher.
                            this.RunOnGui(() =>
                            {
                                MessageBoxShows.ShowUnknownErrorDialog(Resources.Registration_DeleteAccount_FailedToSendMail, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                            });
                        }
                    },
                    null);
                });

            // The command parameter is the password box itself, which keeps the password as a
            // SecureString instead of going through a bound string property.
            this.RegisterWindowVM.SignUp = new DelegateCommand(
                (passwordbox) =>
                {
                    App.Current.Global.Log(true, "SignUp command handling...", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogInfo, null);

                    SecureString pass;
                    try
                    {
                        App.Current.Global.Log(true, "Getting password from box...", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogInfo, null);
                        // An ArgumentNullException here, for example when no password box was
                        // passed, is logged as a warning and sign-up stops without touching
                        // IsBusy.
                        pass = ContextEnvironment.GetPasswordFromPasswordBox(passwordbox);
                    }
                    catch (ArgumentNullException ex)
                    {
                        this.Global.Log(true, "Unable to get password from passwordBox!", ex, WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogWarning);
                        return;
                    }

                    App.Current.Global.Log(true, "Calling Register...", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogInfo, null);
                    this.Register(pass);
                    App.Current.Global.Log(true, "Signup command handled", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogInfo, null);
                });

            // Keeps the partly filled form data in the global data; arguments that are not strings
            // are ignored and leave the saved value unchanged.
            this.RegisterWindowVM.SaveFilledData = new DelegateCommand(
                (arg) =>
                {
                  if (arg is string)
                  {
                      this.Global.GlobalSpecificData.RegSavedInfos = arg as string;
                  }
                });
        }

        /// <summary>
        /// Validates the password, then the email, then registers in the background; each early
        /// return clears IsBusy so the form can be submitted again.
        /// </summary>
        private void Register(SecureString password)
        {
            // Guards against a second sign-up while a register or the login that follows it is
            // still running.
            if (this.RegisterWindowVM.IsBusy)
            {
                App.Current.Global.Log(true, "Register call failed because window is already busy!", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogError, null);
                    return;
            }

            this.RegisterWindowVM.IsBusy = true;

            // Reads the email once so the validation, the register call and the credentials passed
            // on afterwards all use the same value even if the field changes.
            string email = this.RegisterWindowVM.Email;

            App.Current.Global.Log(true, "Validating password...", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogInfo, null);
            APasswordValidationResult validationResult;
            // Only a Weak result stops registration; every other strength value lets it continue
            // to the email check.
            var strength = Validator.ValidatePassword(password, out validationResult);
            if (strength == PasswordValidationResult.Weak)
            {
                App.Current.Global.Log(true, "Result validating is " + strength, WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogInfo, null);
                this.RegisterWindowVM.IsBusy = false;
                MessageBoxShows.ShowUnknownErrorDialog(Resources.Registration_PasswordValidation_RegistrationFailedWeakPassword, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                return;
            }

            // Email is checked after the password, so a weak password is reported even when the
            // email is also invalid.
            if (Validator.ValidateEmail(email))
            {
                App.Current.Global.Log(true, "Email is valid!", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogInfo, null);
                AsyncExtension.CallALongRunningProcess<DotNetApiInterface.IGarrimexError>(
                () =>
                {
                    // Any exception from the register call is logged and turned into null, which
                    // the continuation treats as a silent failure that only clears IsBusy.
                    try
                    {
                        return
                             this.Global.ExecuteRegister(
                            email,
                            password,
                            this.RegisterWindowVM.FirstName,
                            this.RegisterWindowVM.LastName,
                            this.RegisterWindowVM.SelectedLanguage.Language);
                    }
                    catch (Exception ex)
                    {
                        this.Global.Log(true, "Failed to register!", ex, WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogWarning);
                        return null;
                    }
                },
                (registerResult) => // code after successful async
                {
                    // The whole result handling runs on the dispatcher as an async lambda, so the
                    // dialogs below can be awaited without blocking the GUI thread.
                    this.RunOnGui(async () =>
                    {
                        // Null means the register call threw; no dialog is shown because the
                        // exception was already logged.
                        if (registerResult == null)
                        {
                            this.RegisterWindowVM.IsBusy = false;
                        }
                        else if (!registerResult.IsError || ExtensionMethods.ToGarrimexErrorCode(registerResult.ErrorString) == DotNetApiInterface.Enums.GarrimexErrorCode.AcceptTermsOfUse)
                        {
                            // The credentials are passed on so the login or verification step can
                            // reuse the same email and password without asking again.
                            var creds = new RegisterCredentials
                            {
                                UserEmail = email,
                                Password = password
                            };

                            // The flag is true only when the error string maps to
                            // RegisterSentVerification; AfterSuccessfulRegister then skips saving
                            // autologin data. A plain success or AcceptTermsOfUse passes false.
                            this.AfterSuccessfulRegister(
                                creds,
                                ExtensionMethods.ToGarrimexErrorCode(registerResult.ErrorString) ==
                                DotNetApiInterface.Enums.GarrimexErrorCode.RegisterSentVerification);
                        }
                        else
                        {
                            if (registerResult.IsError)
                            {
                                // Starts from the code parsed from the top error string and may be
                                // overridden when an HTTP failure is found anywhere in the error
                                // chain.
                                var errCode = ExtensionMethods.ToGarrimexErrorCode(registerResult.ErrorString);

                                // An HTTP client protocol error or invalid HTTP response status
                                // anywhere in the cause chain is folded into one case, which shows
                                // the wrong-time message handled below.
                                if (
                            registerResult.HasCausedByOrSame(
                                GarrimexErrorCode.Http11ClientProtocolError
                                    .ToString())
                            ||
                            registerResult.HasCausedByOrSame(
                                GarrimexErrorCode.InvalidHttpResponseStatus
                                    .ToString()))
                                {
                                    errCode = GarrimexErrorCode.Http11ClientProtocolError;
                                }

                                switch (errCode)
                                {
                                    // The address already has an account, so the window switches
                                    // to offering account deletion instead of showing a dialog.
                                    case GarrimexErrorCode.AlreadyRegistered:
                                        this.RegisterWindowVM.ShouldDeleteAccount = true;
                                        this.RegisterWindowVM.IsBusy = false;
                                        break;
                                    case GarrimexErrorCode.Http11ClientProtocolError:
                                        this.RegisterWindowVM.IsBusy = false;
                                        // The dialog is awaited, so the log entry is written only
                                        // after the user closes it.
                                        await
                                            MessageBoxShows.ShowUnknownErrorDialogAsync(
                                                Resources.Registration_TimeError_Header, Resources.MessageBox_OK,
                                                MessageBoxIconTypes.Warning, false, Resources.Login_TimeError);

                                        this.Global.Log(true, "Certificate error, wrong time!", WinguiErrorCodes.LoginError, DotNetApiInterface.Enums.LogSeverity.LogInfo, null);
                                        break;
                                    case GarrimexErrorCode.AuthenticationProxyMissing:
                                        // Asks whether to open the proxy settings; the settings
                                        // window appears only when the question dialog returns
                                        // true.
                                        bool retry =
                                            await MessageBoxShows.ShowSomeQuestionDialogAsync(
                                                Resources.Registration_Failed_NetworkProxy,
                                                Resources.MessageBox_OpenProxy,
                                                Resources.MessageBox_OK,
                                                MessageBoxIconTypes.Warning);

                                        if (retry)
                                        {
                                            // Pre-fills the proxy dialog with the saved settings.
                                            ProxySettingsData proxySettings = App.Current.Global.ProxyDetector.GetProxyFromSavedSettings(false);
                                            var proxySettingsVM = new ProxySettingsViewModel();
                                            proxySettingsVM.Initialize(proxySettings);

                                            var proxySettingsWin = new Windows.SettingsWindow.ProxySettingsWindow()
                                            {
                                                DataContext = proxySettingsVM,
                                                HostWindow = App.Current.MainWindow as IDialogHostWindow,
                                            };

                                            // Shown as a modal question over the main window; only
                                            // a true result applies the entered values.
                                            var retVal = await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogQuestionAsync(proxySettingsWin);
                                            if (retVal.IsTrue())
                                            {
                                                // Builds a manual proxy setting from the values
                                                // typed into the dialog.
                                                var proxy = new ProxySettingsData(
                                                proxySettingsVM.ProxyHost,
                                                proxySettingsVM.ProxyPort,
                                                proxySettingsVM.ProxyType,
                                                ProxySettingTypes.Manual,
                                                false,
                                                false,
                                                false);

                                                // Applies the new proxy, with credentials when
                                                // authentication is required; registration is not
                                                // retried, so the user has to sign up again.
                                                App.Current.Global.SetProxy(proxy, proxySettingsVM.AuthenticationRequired, true, proxySettingsVM.ProxyUserName, proxySettingsVM.ProxyPassword);
                                            }
                                        }

                                        // Reached whether or not the proxy was changed, so the
                                        // form always becomes usable again after this branch.
                                        this.RegisterWindowVM.IsBusy = false;
                                        break;
                                    case GarrimexErrorCode.WrongOrMissingReferralCode:
                                        // Shows the referral code error and turns off the
                                        // automatic referral id, so the user can enter a code by
                                        // hand.
                                        this.RegisterWindowVM.WrongReferralCodeError = true;
                                        this.RegisterWindowVM.IsAutomaticReferralId = false;
                                        this.RegisterWindowVM.IsBusy = false;
                                        break;
                                    case GarrimexErrorCode.EmailIsValidated:
                                        this.RegisterWindowVM.IsBusy = false;
                                        // This code is shown to the user as an email format error
                                        // on the form.
                                        this.RegisterWindowVM.WrongEmailFormatError = true;
                                        break;
                                    case GarrimexErrorCode.Unknown:
                                        this.RegisterWindowVM.IsAutomaticReferralId = false;
                                        this.RegisterWindowVM.IsBusy = false;
                                        // The dialog is not awaited here, so IsBusy is already
                                        // cleared and the log entry is written while it is still
                                        // open.
                                        MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Registration_Failed_UnknownError, Resources.MessageBox_OK,
                                            MessageBoxIconTypes.Error, dialogIsModal: true);

                                        this.Global.Log(true, "Failed to register because " + registerResult.ErrorString, WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogError, registerResult);
                                        break;
                                    default:
                                        MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Registration_Failed_UnknownError, Resources.MessageBox_OK,
                                            MessageBoxIconTypes.Error, dialogIsModal: true);

                                        this.Global.Log(true, "Failed to register. Reason: " + registerResult.ErrorString, WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogWarning, registerResult);
                                        this.RegisterWindowVM.IsBusy = false;
                                        break;
                                }
                            }
                            else
                            {
                                MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Registration_Failed_UnknownError, Resources.MessageBox_OK,
                                                                    MessageBoxIconTypes.Error, dialogIsModal: true);

                                this.Global.Log(true, "Failed to register. Reason: " + registerResult.ErrorString, WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogWarning, registerResult);
                                this.RegisterWindowVM.IsBusy = false;
                            }
                        }
                    });
                },
                null);
            }
            else
            {
                // An invalid email shows an error dialog and clears the field, so the user has to
                // type it again.
                App.Current.Global.Log(true, "Email is invalid!", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogInfo, null);
                this.RegisterWindowVM.IsBusy = false;
                this.RegisterWindowVM.WrongEmailFormatError = true;
                MessageBoxShows.ShowUnknownErrorDialog(Resources.Registration_WrongEmailFormat_Reenter, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                this.RegisterWindowVM.Email = string.Empty;
            }
        }

        /// <summary>
        /// Declared async void so it can await the error dialog in the unexpected-state branch;
        /// callers cannot await it, and its work continues after Register returns.
        /// </summary>
        private async void AfterSuccessfulRegister(RegisterCredentials creds, bool userAlreadyExists)
        {
            // Navigation targets are built as actions so the background continuation can post them
            // to the dispatcher through RunOnGui.
            Action goToLogin = () =>
            {
                WinGuiV4.Windows.LoginWindow windows = new WinGuiV4.Windows.LoginWindow();

                this.Leave();

                ModelInitializer.InitializeLoginModel(this.Global);
                WindowsSwitcher.Switch(windows);
            };

            Action goToMainWindow = () =>
            {
                WinGuiV4.Windows.MainWindow windows = new WinGuiV4.Windows.MainWindow();

                // Autologin data is saved only when the flag passed from Register is false, which
                // means the register result was not RegisterSentVerification.
                bool saveAutologinData = !userAlreadyExists;
                ModelInitializer.InitializeMainModel(this.Global, saveAutologinData, null);

                if (saveAutologinData)
                {
                    // if we created account, we can save the data for autologin
                    LoginModel.TrySaveAutologinDataAsync(this.Global, noPrefs: true);
                }

                WindowsSwitcher.Switch(windows);
            };

            Action goToVerification = () =>
            {
                WinGuiV4.Windows.VerificationWindow windows = new WinGuiV4.Windows.VerificationWindow();
                // The verification model is told not to send another verification email.
                ModelInitializer.InitializeVerificationModel(this.Global, creds, shouldSendVerificationEmail: false);
                WindowsSwitcher.Switch(windows);
            };

            // this is just to be able to log something when on error
            var state = this.Global.AuthHandler.StateRecordAction(sr => sr.GetState());

            // Only ExpectCredentials leads to the automatic login; any other state goes back to
            // the login window after an error dialog.
            if (state == AuthState.ExpectCredentials)
            {
                // Filled by the out parameter inside the background call and read by the result
                // callback, which runs after that call has returned.
                DotNetApiInterface.IGarrimexError error = null;
                AsyncExtension.CallALongRunningProcess(
                    () =>
                    {
                        // Logs in with the credentials just registered, giving FreshRegister as
                        // the reason for the call.
                        return this.Global.AuthHandlerModel.LoginWithCredentials(creds, ReasonToUseAuthHandler.FreshRegister, out error);
                    },
                    (ret) => // code after successful async
                    {
                        // NoError opens the main window and VerificationRequired opens the
                        // verification window; both are posted to the dispatcher.
                        if (ret == AuthSessionResult.NoError)
                        {
                            this.RunOnGui(goToMainWindow);
                        }
                        else if (ret == AuthSessionResult.VerificationRequired)
                        {
                            this.RunOnGui(goToVerification);
                        }
                        else if (ret == AuthSessionResult.TwoFactorRequired)
                        {
                        }
                        else if (ret == AuthSessionResult.GeneralError && error.IsError &&
                                error.ErrorString == GarrimexErrorCode.AlreadyRegistered.ToString())
                        {
                            // A login that reports AlreadyRegistered moves the form to offering
                            // account deletion, the same as a register that reports it.
                            this.RegisterWindowVM.ShouldDeleteAccount = true;
                            this.RegisterWindowVM.IsBusy = false;
                        }
                        else
                        {
                            if (ret != AuthSessionResult.NoError)
                            {
                                if (error != null)
                                {
                                    if (error.IsError)
                                    {
                                        this.RunOnGui(() =>
                                        {
                                            // Maps the login error string to an error code to
                                            // choose the message shown to the user.
                                            var trCode = ExtensionMethods.ToGarrimexErrorCode(error.ErrorString);
                                            switch (trCode)
                                            {
                                                case GarrimexErrorCode.AuthenticationProxyMissing:
                                                    MessageBoxShows.ShowUnknownErrorDialog(Resources.Registration_Failed_LoginNetworkError, Resources.MessageBox_OK, MessageBoxIconTypes.Error, dialogIsModal: true);
                                                    break;
                                                case GarrimexErrorCode.AcceptTermsOfUse:
                                                    // AcceptTermsOfUse during this login also switches
                                                    // the form to offering account deletion.
                                                    this.RegisterWindowVM.ShouldDeleteAccount = true;
                                                    this.RegisterWindowVM.IsBusy = false;
                                                    break;
                                                default:
                                                    MessageBoxShows.ShowUnknownErrorDialog(Resources.Registration_Failed_LoginUnknownError, Resources.MessageBox_OK, MessageBoxIconTypes.Error, dialogIsModal: true);
                                                    this.Global.Log(true, "Failed to log in after successful registration!" + ret + ":" + error.ErrorString + ")", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogError, error);
                                                    break;
                                            }
                                        });
                                    }
                                    else
                                    {
                                        // Failure result with an error object that does not report
                                        // an error; the user gets the generic login failure
                                        // message.
                                        this.RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(Resources.Registration_Failed_LoginUnknownError, Resources.MessageBox_OK, MessageBoxIconTypes.Error, dialogIsModal: true));
                                        this.Global.Log(true, "Login after registration failed with unknown error (" + ret + ":NoError?!)", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogError, error);
                                    }
                                }
                                else
                                {
                                    // Failure result with no error object; the user gets the same
                                    // generic message and the result code is logged.
                                    this.RunOnGui(() => MessageBoxShows.ShowUnknownErrorDialog(Resources.Registration_Failed_LoginUnknownError, Resources.MessageBox_OK, MessageBoxIconTypes.Error, dialogIsModal: true));
                                    this.Global.Log(true, "Login after registration failed with unknown error (" + ret + ":null?!)", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogError, error);
                                }
                            }
                        }

                        // Runs once the result has been handled, clearing the busy flag for the
                        // outcomes that did not clear it themselves.
                        this.RegisterWindowVM.IsBusy = false;
                    },
                    () =>
                    {
                        // The third callback also clears the busy flag, so the form does not stay
                        // locked on that path.
                        this.RegisterWindowVM.IsBusy = false;
                    });
            }
            else
            {
                // The dialog is awaited before logging and going back to the login window, so the
                // user sees the error first.
                await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Registration_Failed_LoginUnknownError, Resources.MessageBox_OK,
                                                    MessageBoxIconTypes.Error, dialogIsModal: true);

                this.Global.Log(true, "The register resulted in an unexpected state (" + state + ")", WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogError, null);
                this.RegisterWindowVM.IsBusy = false;
                goToLogin();
            }
        }

        /// <inheritdoc/>
        public override void Prepare()
        {
            // Starts password pre-validation on a new task without awaiting it, so the first real
            // validation may still run while it is in progress.
            new Task(Validator.PreValidatePassword).Start();
            // Runs before base.Prepare, so the register preparation and the task above run on
            // every Prepare call, while PrepOnce runs only on the first.
            this.PrepareForRegister();
            base.Prepare();
        }

        /// <inheritdoc/>
        public override void PrepOnce()
        {
        }

        /// <inheritdoc/>
        public override void Leave()
        {
            // Without Global there is no session to log out of, so Leave does nothing.
            if (this.Global == null)
            {
                return;
            }

            // The logout runs in the background with no result or error handling, so Leave returns
            // before the logout completes.
            AsyncExtension.CallALongRunningProcess<DotNetApiInterface.IGarrimexError>(
            () =>
            {
                return this.Global.ExecuteLogout(DotNetApiInterface.Enums.LogoutMode.Default);
            },
            null,
            null);
        }

        /// <summary>
        /// Asks the backend to prepare for registration in the background; a failure is only logged
        /// and does not block the form.
        /// </summary>
        private void PrepareForRegister()
        {
            AsyncExtension.CallALongRunningProcess<DotNetApiInterface.IGarrimexError>(
            () =>
            {
                return this.Global.ExecutePrepareRegister();
            },
            (DotNetApiInterface.IGarrimexError prepResult) => // code after successful async
            {
                if (prepResult.IsError)
                {
                    this.Global.Log(true, "Unable to prepare register! " + prepResult.ErrorString, WinguiErrorCodes.RegisterError, DotNetApiInterface.Enums.LogSeverity.LogError, prepResult);
                    return;
                }
            },
            null);
        }

        #region pulic methods

        /// <summary>
        /// Run Gui Task.
        /// </summary>
        /// <param name="guiTask">Gui task action.</param>
        /// <param name="prio">Dispatcher priority.</param>
        public override void RunOnGui(System.Action guiTask, DispatcherPriority prio = DispatcherPriority.ApplicationIdle)
        {
            // If the view model or its dispatcher is missing, the task is dropped without running
            // and nothing is logged.
            if (this.RegisterWindowVM == null || this.RegisterWindowVM.Dispatcher == null)
            {
                return;
            }

            // Queues the task at the given priority and returns at once; the default
            // ApplicationIdle runs it only after pending input and rendering work.
            this.RegisterWindowVM.Dispatcher.BeginInvoke(guiTask, prio);
        }

        #endregion
    }
}
