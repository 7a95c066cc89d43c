using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.GuiModel.Login;
using WinGuiV4.Utilities;
using WinGuiV4.WebDAV;

namespace WinGuiV4
{
    /// <summary>
    /// The start of the program:
    /// 1. "/zenlavodriveadmin|k=v…" (the elevated re-launch for Zenlavo Drive) does its work and ends the process;
    /// 2. one program per user: a second start hands a "zenlavo://…" link to the running one (or brings its window up) and ends;
    ///    "/restart" (KillAndHardRestartClientNow) waits for the old process to end first;
    /// 3. the models in the application resources, the core (GlobalObjects), the Explorer menu service (ShellCommunicator on net.pipe://localhost/ZenlavoShellCommunicator),
    ///    the host window (not shown with "/tray", the autostart's argument: the program starts in the tray) and the tray;
    /// 4. with a remembered sign-in the main model, else the sign-in model ("/registration": the registration model).
    /// Shutdown, exit and restart run through ModelInitializer (DeinitializeAllModelsAsync, ShutdownCall, ExitFromZenlavo, KillAndHardRestartClientNow).
    /// </summary>
    public partial class App
    {
        private const string SingleInstanceName = "Local\\ZenlavoSingleInstance";
        private const string ProtocolPrefix = "zenlavo://";

        private Mutex singleInstance;

        // The Explorer menu service (App.Shell.cs: ShellCommunicator on net.pipe://localhost/ZenlavoShellCommunicator).
        partial void openShellCommunicator();
        partial void closeShellCommunicator();
        partial void handOverToRunningInstance(string protocolLink);
        partial void handleProtocolLink(string protocolLink);

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            DispatcherUnhandledException += App_DispatcherUnhandledException;

            WebDavAdminUtils.HandleZenlavoDriveAdminArgument(message => logExc(message.ToString()));

            var protocolLink = e.Args.FirstOrDefault(a => a.StartsWith(ProtocolPrefix, StringComparison.OrdinalIgnoreCase));
            bool restarted = e.Args.Contains("/restart", StringComparer.OrdinalIgnoreCase);
            if (!takeSingleInstance(restarted))
            {
                handOverToRunningInstance(protocolLink);
                Shutdown();
                return;
            }

            addModels();
            StaTaskScheduler = new StaTaskScheduler();
            try
            {
                Global = new GlobalObjects();
                Global.AuthHandlerModel = new ZenlavoModel.AuthHandlerModel(Global);
            }
            catch (Exception ex)
            {
                logExc("Failed to start the core: " + ex);
                MessageBox.Show("Zenlavo could not start: " + ex.Message, "Zenlavo", MessageBoxButton.OK, MessageBoxImage.Error);
                Shutdown();
                return;
            }

            openShellCommunicator();

            var host = new WindowHost();
            WindowsSwitcher.windowSwitcher = host;
            MainWindow = host;

            ModelInitializer.InitializeSystrayModel();
            var systray = Resources["systrayModel"] as SystrayModel;
            if (systray != null && systray.SystrayIcon != null)
                NotifyIconManager.Instance.SystrayModel = systray;

            if (Global.GlobalSpecificData.AutologinEnabled && Global.IsLoggedIn)
            {
                // remembered sign-in: the main page
                var page = new Windows.MainWindow();
                ModelInitializer.InitializeMainModel(Global, false, () => WindowsSwitcher.Switch(page));
            }
            else if (startScreenOf(e.Args) == StartScreen.Registration)
            {
                var page = new Windows.RegisterWindow();
                ModelInitializer.InitializeRegisterModel(Global, false);
                WindowsSwitcher.Switch(page);
            }
            else
            {
                var page = new Windows.LoginWindow();
                ModelInitializer.InitializeLoginModel(Global);
                WindowsSwitcher.Switch(page);
            }
            if (!e.Args.Contains("/tray", StringComparer.OrdinalIgnoreCase))
                host.ShowWindow();

            if (protocolLink != null)
                handleProtocolLink(protocolLink);
        }

        /// <summary>
        /// The models that ModelInitializer, ShellCommunicator and the pages look up by key in the application resources.
        /// </summary>
        private void addModels()
        {
            Resources["mainModel"] = new MainModel();
            Resources["loginModel"] = new LoginModel();
            Resources["verificationModel"] = new VerificationModel();
            Resources["systrayModel"] = new SystrayModel();
            Resources["registerWindowModel"] = new RegisterModel();
            Resources["twoFactorAuthModel"] = new TwoFactorAuthModel();
        }

        /// <summary>The first page without a remembered sign-in: "/login" or "/registration" (a restart can ask for one), else the sign-in page.</summary>
        private static StartScreen startScreenOf(string[] args)
        {
            StartScreen screen;
            foreach (var arg in args.Where(a => a.StartsWith("/")))
            {
                if (Enum.TryParse(arg.Substring(1), true, out screen) && Enum.IsDefined(typeof(StartScreen), screen))
                    return screen;
            }
            return StartScreen.Login;
        }

        /// <summary>Takes the per-user program lock; after a restart it waits for the old process to let go of it.</summary>
        private bool takeSingleInstance(bool restarted)
        {
            singleInstance = new Mutex(false, SingleInstanceName);
            try
            {
                return singleInstance.WaitOne(restarted ? Consts.ShutdownTimeout : TimeSpan.Zero);
            }
            catch (AbandonedMutexException)
            {
                return true;
            }
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (Global != null)
                Global.Log(true, "Unhandled exception on the GUI thread.", e.Exception, WinguiErrorCodes.MainModelError, LogSeverity.Critical);
            else
                logExc("Unhandled exception on the GUI thread: " + e.Exception);
            e.Handled = true;
        }

        protected override void OnExit(ExitEventArgs e)
        {
            closeShellCommunicator();
            singleInstance?.Dispose();
            base.OnExit(e);
        }
    }
}
