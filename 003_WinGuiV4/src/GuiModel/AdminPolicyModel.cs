/*
 * Drives the screen shown when an admin policy conflicts with the session. It builds the view
 * model and wires its commands. While the user is still logged in, it polls for token renewal on a
 * background task. A successful renewal returns to the main window on the dispatcher, and the
 * login command logs out and opens the login window. Both paths first stop the poll, and one-shot
 * flags keep each window switch from happening twice.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using WinGuiV4.Properties;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Button = System.Windows.Controls.Button;
using Control = System.Windows.Controls.Control;

namespace WinGuiV4.GuiModel
{
    public class AdminPolicyModel : ModelBase
    {
        public AdminPolicyViewModel AdminPolicyVM { get; set; }
        public PolicyConflictType PolicyConflict { get; protected set; }
        public GlobalObjects Global { get; set; }
        private bool isLoggedOut = true;

        public AdminPolicyModel(PolicyConflictType conflictType, GlobalObjects global, string email, bool isLoggedOuted)
        {
            this.PolicyConflict = conflictType;
            this.isLoggedOut = isLoggedOuted;
            AdminPolicyVM = new AdminPolicyViewModel();
            AdminPolicyVM.Initialize(conflictType, isLoggedOut);
            this.Global = global;
            
            AdminPolicyVM.ContactSysadminCommand = new DelegateCommand(args =>
            {
                CommonUtils.MailtoEmailAddress(email ?? "", "", "", false, "https://support.vendor.example/requests/anonymous/new");
            });
            AdminPolicyVM.GoToLoginCommand = new DelegateCommand((a) => goToLoginWindow());
            AdminPolicyVM.LogBackInCommand = new DelegateCommand(a =>
            {
                if (!isLoggedOut) {
                    // Renewal runs off the GUI thread, and the switch back is queued only when the
                    // result is not an error, so a failed attempt leaves the screen unchanged.
                    AsyncExtension.CallALongRunningProcess(() => Global.ExecuteRenewTokensPoll(), ret => {
                        if (!ret.IsError) {
                            RunOnGui(goBackToMainWindow);
                        }
                    });
                }
            });
            if (!isLoggedOut) {
                startPollingLogBackIn();
            }
        }

        bool wentToLogin;
        /// <summary>
        /// Leave and the poll stop run on every call, even repeated ones. The wentToLogin flag only
        /// limits the window switch to a single time.
        /// </summary>
        private void goToLoginWindow()
        {
            Leave();
            BlockingStopPolling();
            if (wentToLogin)
            {
                return;
            }
            wentToLogin = true;
            var Window = new Windows.LoginWindow();
            ModelInitializer.InitializeLoginModel(Global);
            WindowsSwitcher.Switch(Window);
        }

        private Task pollingLogin;
        private ManualResetEventSlim stopPolling;

        private void startPollingLogBackIn()
        {
            stopPolling = new ManualResetEventSlim();
            // The event is checked before and after each PollConflictTime wait, so a Set during
            // the wait ends the task without another renewal call. The loop ends only on a
            // successful renewal or a Set.
            pollingLogin = new Task(() => {
                for (; ; ) {
                    if (stopPolling.IsSet) { return; }
                    stopPolling.Wait(Consts.PollConflictTime);
                    if (stopPolling.IsSet) { return; }
                    if (!Global.ExecuteRenewTokensPoll().IsError) {
                        break;
                    }
                }
                RunOnGui(goBackToMainWindow);
            });
            pollingLogin.Start();
        }

        /// <summary>
        /// Signals the poll task, waits up to ShutdownTimeout for it to finish, then disposes the
        /// event. Any exception is swallowed, so the caller's window switch still proceeds.
        /// </summary>
        private void BlockingStopPolling()
        {
            try {
                if (stopPolling != null) { stopPolling.Set(); }
                if (pollingLogin != null) { pollingLogin.Wait(Consts.ShutdownTimeout); }
                stopPolling.SafeDispose();
            } catch { }
        }

        bool wentBack;
        private async void goBackToMainWindow()
        {
            BlockingStopPolling();
            if (wentBack) { return; }
            wentBack = true;
            var Window = new Windows.MainWindow();
            // If the main model fails to initialise, an error dialog is shown, and then all models
            // are torn down with a two-second timeout and the application shuts down.
            if (ModelInitializer.InitializeMainModel(Global, false, null, DispatcherPriority.ApplicationIdle, true))
            {
                WindowsSwitcher.Switch(Window);
                return;
            }
            else
            {
                await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Policy_LoadMainWindowFailed,
                    Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, "");
                ModelInitializer.DeinitializeAllModelsAsync(TimeSpan.FromSeconds(2), ShutdownType.ShutdownApplication, false);
            }
        }

        /// <summary>
        /// BeginInvoke only queues the task, so the polling task can finish while its GUI step is
        /// still pending.
        /// </summary>
        public override void RunOnGui(Action guiTask, DispatcherPriority prio = DispatcherPriority.ApplicationIdle)
        {
            App.Current.Dispatcher.BeginInvoke(guiTask, prio, null);
        }

        public override void PrepOnce() { }
        public override void Prepare()
        {
            base.Prepare();
        }

        public override void Leave()
        {
            // There is nothing to log out when the screen opened logged out and no login exists
            // now. Login and session timeouts log out the whole machine, and other conflicts use
            // the default logout.
            if (isLoggedOut && !Global.AuthHandlerModel.IsLoggedIn) { return; }
            if (PolicyConflict == PolicyConflictType.LoginTimeout || PolicyConflict == PolicyConflictType.SessionTimeout)
            {
                Global.ExecuteLogout(LogoutMode.LogoutCompleteMachine);
                return;
            }
            Global.ExecuteLogout();
        }
    }
}
