using System;
using System.Windows;
using System.Windows.Threading;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using Forms = System.Windows.Forms;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The tray icon of the program (application resource "systrayModel"): its tooltip with the status line, its menu
    /// (the signed-in account, open, restart, exit), a click brings the window up; NotifyIconManager shows the balloon tips through it.
    /// </summary>
    public partial class SystrayModel : ModelBase
    {
        private const string ProductName = "Zenlavo";

        private Forms.MenuItem accountItem;
        private MainModel signedInModel;

        internal IZenlavoNotifyIcon SystrayIcon { get; private set; }

        public SystrayNotificationViewModel SystrayNotVM { get; private set; }

        public SystrayModel()
        {
            SystrayNotVM = new SystrayNotificationViewModel();
            SystrayNotVM.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "StatusMessage" && SystrayIcon != null)
                    SystrayIcon.ChangeToolTipText(ProductName, SystrayNotVM.StatusMessage);
            };
        }

        public override void RunOnGui(Action guiTask, DispatcherPriority prio = DispatcherPriority.ApplicationIdle)
        {
            Application.Current.Dispatcher.BeginInvoke(guiTask, prio);
        }

        public override void PrepOnce()
        {
            SystrayIcon = new ZenlavoNotifyIcon(new System.Drawing.Icon(ContextEnvironment.GetSystrayIcon()), ProductName);
            SystrayIcon.LeftClick += (sender, e) => RunOnGui(showWindow, DispatcherPriority.Normal);
            SystrayIcon.DoubleClick += (sender, e) => RunOnGui(showWindow, DispatcherPriority.Normal);
            SystrayIcon.BeforeContextMenuOpen += (sender, e) => updateAccountItem();
            SystrayIcon.SetContextMenu(createMenu());
            SystrayIcon.IsVisible = true;
        }

        public override void Leave()
        {
        }

        private Forms.ContextMenu createMenu()
        {
            accountItem = new Forms.MenuItem { Enabled = false, Visible = false };
            return new Forms.ContextMenu(new[]
            {
                accountItem,
                new Forms.MenuItem(Properties.Resources.Systray_OpenZenlavo, (sender, e) => RunOnGui(showWindow, DispatcherPriority.Normal)) { DefaultItem = true },
                new Forms.MenuItem("-"),
                new Forms.MenuItem(Properties.Resources.Systray_Restart, (sender, e) => ModelInitializer.KillAndHardRestartClientNow()),
                new Forms.MenuItem(Properties.Resources.Systray_Exit, (sender, e) => ModelInitializer.ExitFromZenlavo()),
            });
        }

        private static void showWindow()
        {
            Application.Current.MainWindow.ShowWindow();
            Application.Current.MainWindow.Activate();
        }

        /// <summary>The main model of the user who signed in: the tray menu shows the user's e-mail address from it.</summary>
        public void SetUserDataLoginInfo(MainModel mainModel)
        {
            signedInModel = mainModel;
        }

        /// <summary>Back to the state of a program without a signed-in user: plain icon and menu, no status line.</summary>
        public void ResetSystray()
        {
            signedInModel = null;
            if (SystrayIcon == null)
                return;
            SystrayIcon.ChangeIcon(new System.Drawing.Icon(ContextEnvironment.GetSystrayIcon()));
            SystrayIcon.SetContextMenu(createMenu());
            SystrayNotVM.StatusMessage = "";
        }

        /// <summary>Removes the icon from the tray for good (the program ends).</summary>
        public void DisposeSystray()
        {
            signedInModel = null;
            SystrayIcon.SafeDispose();
        }

        private void updateAccountItem()
        {
            string email = null;
            try
            {
                email = signedInModel?.CurrentUser?.UserHandler?.GetEmail();
            }
            catch (Exception)
            {
                // no account line while the user handler can't answer
            }
            accountItem.Text = email ?? "";
            accountItem.Visible = !string.IsNullOrEmpty(email);
        }
    }
}
