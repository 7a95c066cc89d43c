/*
 * Backs a screen shown when two-factor authentication must be set up before continuing. It gets an
 * administrator email from the caller, or fetches it from cloud info in the background. A view
 * model exposes three commands: one starts an email to that administrator, one opens a web page
 * for setup, and one logs out locally and switches to the login window.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using WinGuiV4.Properties;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using System.Runtime.CompilerServices;
using WinGuiV4.Utilities;
using System.Diagnostics;

namespace WinGuiV4.GuiModel
{
    public class MustSetupTwoFactorModel : ModelBase
    {
        private string twoFactorUrl;
        private string sysadminEmailAddress;

        public GlobalObjects Global { get; set; }
        public MustSetupTwoFactorViewModel TwoFactorVM { get; set; }

        public MustSetupTwoFactorModel(GlobalObjects global, string sysadminEmail) 
        {
            Global = global;
            twoFactorUrl = "https://web.zenlavo.com/login/redirect/security";
            // With no email passed in, the address field stays null until the background fetch
            // finishes and its update runs on the GUI thread at idle priority.
            if (sysadminEmail == null)
            {
                AsyncExtension.CallALongRunningProcess(() => Global.ExecuteGetCloudInfo(CloudInfoRefreshMode.REFRESH_CLOUD_INFO, "mustsetuptwofactor"), cldInf =>
                 {
                     // A null cloud-info result leaves the address unset.
                     if (cldInf != null)
                     {
                         RunOnGui(() => 
                         {
                             this.sysadminEmailAddress = cldInf.DomainInviterEmail;
                         },DispatcherPriority.ApplicationIdle);
                     }
                 }, null);
            }
            else
            {
                this.sysadminEmailAddress = sysadminEmail;
            }
            TwoFactorVM = new MustSetupTwoFactorViewModel
            {
                ContactSysadminCommand = new DelegateCommand(a =>
                {
                    CommonUtils.MailtoEmailAddress(sysadminEmailAddress,"","",false,"https://support.zenlavo.com/requests/anonymous/new");
                }),
                SetupTwoFactorOnWebsiteCommand = new DelegateCommand(a =>
                {
                    CommonUtils.NavigateToWebsite(twoFactorUrl);
                }),
                GoToLoginCommand = new DelegateCommand(a => goToLoginWindow())
            };
        }

        /// <summary>
        /// Leave runs first, then a local logout with no network call. Any exception from the
        /// logout is swallowed, so the switch to the login window still happens.
        /// </summary>
        private void goToLoginWindow()
        {
            Leave();
            try
            {
                Global.ExecuteLogout(LogoutMode.NO_NETWORK_CALL);
            }
            catch
            {
            }
            var lw = new LoginWindow();
            // The login model is initialized before the window switch.
            ModelInitializer.InitializeLoginModel(Global);
            WindowsSwitcher.Switch(lw);
        }

        /// <summary>
        /// Queues the task on the application dispatcher with BeginInvoke and returns without
        /// waiting for it to run.
        /// </summary>
        public override void RunOnGui(Action guiTask, DispatcherPriority prio = DispatcherPriority.ApplicationIdle)
        {
            App.Current.Dispatcher.BeginInvoke(guiTask, prio, new object[] { });
        }

        public override void PrepOnce()
        {
        }

        public override void Leave()
        {
        }
    }
}
