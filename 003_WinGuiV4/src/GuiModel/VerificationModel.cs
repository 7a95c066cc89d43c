using System;
using System.Threading;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel.Login;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The e-mail verification page's model: while the page is shown it checks whether the address got verified and then signs in;
    /// it resends the verification e-mail and goes back to the registration.
    /// </summary>
    public class VerificationModel : ModelBase
    {
        private CancellationTokenSource checking;

        public GlobalObjects Global { get; set; }
        public RegisterCredentials Credentials { get; set; }
        public VerificationViewModel VerificationVM { get; set; }

        public VerificationModel()
        {
            VerificationVM = new VerificationViewModel();

            VerificationVM.ResendVerificationEmail = new DelegateCommand(a =>
            {
                UserSessionLogger.Instance.LogMetric(TRGUIMetricsType.TR_GUI_METRICS_VerifScreenResendEmailButton, true);
                VerificationVM.ResendingEmail = true;
                VerificationVM.ResentEmail = false;
                AsyncExtension.CallALongRunningProcess<IGarrimexError>(
                    () => Global.AuthHandler.ResendVerificationEmail(Global.GlobalCanRunProvider),
                    (result) => RunOnGui(() =>
                    {
                        VerificationVM.ResendingEmail = false;
                        if (result.IsError)
                        {
                            Global.Log(true, "Failed to resend the verification e-mail!", WinguiErrorCodes.RegisterError, LogSeverity.Warning, result);
                            MessageBoxShows.ShowUnknownErrorDialog(Resources.Verification_Failed_VerificationFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                            return;
                        }
                        VerificationVM.ResentEmail = true;
                    }),
                    () => RunOnGui(() => VerificationVM.ResendingEmail = false));
            });

            VerificationVM.BackToRegister = new DelegateCommand(a =>
            {
                UserSessionLogger.Instance.LogMetric(TRGUIMetricsType.TR_GUI_METRICS_VerifScreenEditEmailButton, true);
                Leave();
                var window = new RegisterWindow();
                ModelInitializer.InitializeRegisterModel(Global, false, Credentials == null ? null : Credentials.UserEmail);
                WindowsSwitcher.Switch(window);
            });

            VerificationVM.ContactSupport = new DelegateCommand(a =>
            {
                UserSessionLogger.Instance.LogMetric(TRGUIMetricsType.TR_GUI_METRICS_VerifScreenSupportButton, true);
                CommonUtils.NavigateToWebsite("https://support.vendor.example/requests/anonymous/new");
            });
        }

        public override void PrepOnce()
        {
        }

        public override void Prepare()
        {
            UserSessionLogger.Instance.LogMetric(TRGUIMetricsType.TR_GUI_METRICS_VerificationAppeared, true);
            VerificationVM.Email = Credentials == null ? "" : Credentials.UserEmail;
            VerificationVM.ResendingEmail = false;
            VerificationVM.ResentEmail = false;
            startChecking();
            base.Prepare();
        }

        private void startChecking()
        {
            stopChecking();
            var cts = new CancellationTokenSource();
            checking = cts;
            var creds = Credentials;

            AsyncExtension.CallALongRunningProcess(
                () => Global.AuthHandlerModel.CheckVerify(cts.Token, creds),
                (result) =>
                {
                    if (cts.IsCancellationRequested)
                        return;
                    RunOnGui(() => afterCheck(result, creds));
                });
        }

        private void stopChecking()
        {
            if (checking != null)
            {
                checking.Cancel();
                checking = null;
            }
        }

        private async void afterCheck(CheckVerifyResult result, RegisterCredentials creds)
        {
            switch (result)
            {
                case CheckVerifyResult.LoggedIn:
                    {
                        UserSessionLogger.Instance.LogMetric(TRGUIMetricsType.TR_GUI_METRICS_VerificationSuccessfull, true);
                        Leave();
                        var window = new MainWindow();
                        if (ModelInitializer.InitializeMainModel(Global, true, null))
                        {
                            LoginModel.TrySaveAutologinDataAsync(Global, noPrefs: true);
                            WindowsSwitcher.Switch(window);
                            return;
                        }
                        await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Verification_Failed_MainModelInitializationFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true);
                        ModelInitializer.DeinitializeAllModelsAsync(TimeSpan.FromSeconds(1), ShutdownType.ShutdownApplication);
                        return;
                    }
                case CheckVerifyResult.TwoFactorRequired:
                    {
                        Leave();
                        var window = new TwoFactorAuthWindow();
                        ModelInitializer.InitializeTwoFactorAuthenticationModel(Global, creds);
                        WindowsSwitcher.Switch(window);
                        return;
                    }
                case CheckVerifyResult.NotLoggedInButVerified:
                case CheckVerifyResult.Error:
                    {
                        await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Verification_LoginFailedAfterVerification, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                        Leave();
                        var window = new LoginWindow();
                        ModelInitializer.InitializeLoginModel(Global);
                        WindowsSwitcher.Switch(window);
                        return;
                    }
            }
        }

        public override void Leave()
        {
            stopChecking();
        }

        public override void RunOnGui(Action guiTask, DispatcherPriority prio = DispatcherPriority.ApplicationIdle)
        {
            if (VerificationVM.Dispatcher != null)
                VerificationVM.Dispatcher.BeginInvoke(guiTask, prio);
        }
    }
}
