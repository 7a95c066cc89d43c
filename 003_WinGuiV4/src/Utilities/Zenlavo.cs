/*
 * Starts, stops and restarts the application's models, sends background events to handlers in a
 * rate-limited way, shows tray balloon tips, and edits the per-user tray-icon settings in the
 * registry. ModelInitializer looks up each model as a named resource of the WPF application,
 * assigns the shared GlobalObjects and calls Prepare; a missing resource makes the method return
 * false or do nothing. Shutdown runs as a chain: DeinitializeAllModelsAsync stops the main model
 * on a pool task under a time limit, then ShutdownCall cleans global state and may end the
 * process. EventConnector and MultiEventAggregator pass events through one worker loop, while
 * NotifyIconManager, NotifyTraySettings and NotifyIconData deal with the notification area.
 */
using WinGuiV4.GuiModel;
using WinGuiV4.ZenlavoModel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DotNetApiInterface.Enums;
using System.Reflection;
using System.Windows.Threading;
using WinGuiV4.Properties;
using Microsoft.Win32;
using Forms = System.Windows.Forms;
using Drawing = System.Drawing;
using Newtonsoft.Json.Linq;
using DotNetApiInterface;
using System.Security;
using WinGuiV4.GuiModel.Login;
using System.Runtime.CompilerServices;
using WinGuiV4.Utilities.Timed;
using Newtonsoft.Json;
using WinGuiV4.Controls;
using System.Management;

namespace WinGuiV4.Utilities
{
    public static class ModelInitializer
    {
        /// <summary>
        /// Calls Prepare on the systray model if the resource holds one. Errors are logged only
        /// when App.Current and its Global already exist, and a failure while logging is discarded,
        /// so this never throws to the caller.
        /// </summary>
        internal static void InitializeSystrayModel()
        {
            try
            {   //systray model init
                if (Application.Current.Resources["systrayModel"] is SystrayModel)
                {
                    (Application.Current.Resources["systrayModel"] as SystrayModel).Prepare();
                }
            }
            catch (Exception ex)
            {
                try  // Gui global might not be initialized...
                {
                    if (App.Current != null && App.Current.Global != null)
                        App.Current.Global.Log(true, "Systray model init failed. Reason: ", ex, WinguiErrorCodes.MainModelError, LogSeverity.Error);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// <b></b><para>Throws: InvalidOperationException, when the method was not called from STA apartment thread. If you added ContinueWith concurrency options with this function check your guards.</para></summary>
        internal static bool InitializeLoginModel(GlobalObjects global)
        {
            // Returns false without side effects when the resource is missing or holds another
            // type.
            if (!(Application.Current.Resources["loginModel"] is LoginModel))
                return false;

            LoginModel loginModel = Application.Current.Resources["loginModel"] as LoginModel;

            // Global is assigned before Prepare, so Prepare can use it.
            loginModel.Global = global;

            //init developer console, we need an empty dev console for deleting the logs.
            if (DevConsole.Instance != null)
                DevConsole.Instance.ClearDevConsole();

            //login model prepare
            loginModel.Prepare();

            // Returns true once Prepare has returned; exceptions from Prepare are not caught here
            // and reach the caller.
            return true;
        }

        /// <summary>
        /// <b></b><para>Throws: InvalidOperationException, when the method was not called from STA apartment thread. If you added ContinueWith concurrency options with this function check your guards.</para></summary>
        internal static bool InitializeRegisterModel(GlobalObjects global, bool erasePreviousData, string emailHint = null, string firstNameHint = null, string lastNameHint = null)
        {
            // Same lookup pattern as the login model: no resource means false and nothing changes.
            if (!(Application.Current.Resources["registerWindowModel"] is RegisterModel))
                return false;
            RegisterModel registerModel = Application.Current.Resources["registerWindowModel"] as RegisterModel;

            registerModel.Global = global;
            // The view model is initialized first, with or without erasing earlier input. The
            // hints below are written after that step and before Prepare.
            registerModel.RegisterWindowVM.InitializeRegisterViewModel(erasePreviousData);

            // Only a null hint is skipped. An empty string still counts as given, sets the field
            // and marks it prefilled.
            if (emailHint != null)
            {
                registerModel.RegisterWindowVM.Email = emailHint;
                registerModel.RegisterWindowVM.IsEmailPrefilled = true;
            }
            if (firstNameHint != null)
            {
                registerModel.RegisterWindowVM.FirstName = firstNameHint;
                registerModel.RegisterWindowVM.IsFirstNamePrefilled = true;
            }
            if (lastNameHint != null)
            {
                registerModel.RegisterWindowVM.LastName = lastNameHint;
                registerModel.RegisterWindowVM.IsLastNamePrefilled = true;
            }

            // Set to true even when no hint was given, so it marks the end of the prefill step and
            // not that something was filled.
            registerModel.RegisterWindowVM.PrefillEnded = true;

            //registration model prepare
            registerModel.Prepare();

            return true;
        }

        /// <summary>
        /// Hands the credentials to the verification model and prepares it, optionally sending the
        /// verification email again right away.
        /// </summary>
        internal static bool InitializeVerificationModel(GlobalObjects workspaceHandler, RegisterCredentials credentials, bool shouldSendVerificationEmail = false)
        {

            if (!(Application.Current.Resources["verificationModel"] is VerificationModel))
                return false;

            VerificationModel verificationModel = Application.Current.Resources["verificationModel"] as VerificationModel;
            verificationModel.Global = workspaceHandler;
            verificationModel.Credentials = credentials;
            verificationModel.Prepare();

            // The resend command runs only after Prepare. Any exception from it is swallowed and
            // the method still returns true.
            if (shouldSendVerificationEmail)
            {
                try
                {
                    verificationModel.VerificationVM.ResendVerificationEmail.Execute(null);
                }
                catch
                {
                }
            }

            return true;
        }
        /// <summary>
        /// <b>Don't call this method from a ContinueWith !</b>
        /// <para>Throws: InvalidOperationException, when the method was not called from STA apartment thread. If you added ContinueWith concurrency options with this function check your guards.</para>
        /// </summary>
        internal static bool InitializeTwoFactorAuthenticationModel(GlobalObjects global, RegisterCredentials credentials, SecureString newPass = null, bool rememberMe = true)
        {
            // Returns false when the two-factor model resource is missing.
            if (!(Application.Current.Resources["twoFactorAuthModel"] is TwoFactorAuthModel))
                return false;

            var twoFactorModel = Application.Current.Resources["twoFactorAuthModel"] as TwoFactorAuthModel;
            twoFactorModel.Global = global;
            twoFactorModel.Credentials = credentials;
            twoFactorModel.Prepare();

            // Called even when newPass is null, after Prepare has run. The remember-me flag is set
            // last and defaults to true.
            twoFactorModel.prepareForChangePassword(newPass);
            twoFactorModel.TwoFactorAuthVM.RememberMeOnThisComputer = rememberMe;

            return true;
        }

        /// <summary>
        /// Reinitializes an existing main model; does nothing when the resource is missing.
        /// </summary>
        public static void ReinitMainModel()
        {
            if (!(Application.Current.Resources["mainModel"] is MainModel))
                return;

            MainModel mainModel = Application.Current.Resources["mainModel"] as MainModel;
            mainModel.Reinit();
        }

        /// <summary>
        /// <b></b><para>Throws: InvalidOperationException, when the method was not called from STA apartment thread. If you added ContinueWith concurrency options with this function check your guards.</para>
        /// </summary>
        /// <param name="workspaceHandler"></param>
        public static bool InitializeMainModel(GlobalObjects workspaceHandler, bool fromRegistration, Action dispatchAfterPrepared = null, DispatcherPriority priority = DispatcherPriority.ApplicationIdle, bool onlyReinit = false)
        {
            // Without a main model resource nothing is prepared and false is returned.
            if (!(Application.Current.Resources["mainModel"] is MainModel))
                return false;

            MainModel mainModel = Application.Current.Resources["mainModel"] as MainModel;

            // handle systray
            SystrayModel sysTrayModel = null;
            if (Application.Current.Resources["systrayModel"] is SystrayModel)
            {
                sysTrayModel = Application.Current.Resources["systrayModel"] as SystrayModel;
                // The systray receives the main model before the model's Global and CurrentUser
                // are replaced below.
                sysTrayModel.SetUserDataLoginInfo(mainModel);
            }

            mainModel.Global = workspaceHandler;
            mainModel.FromRegistration = fromRegistration;
            // Each call creates a fresh per-user object from the given handler and starts its
            // tasks before Prepare runs.
            mainModel.CurrentUser = new UserSpecificObjects(workspaceHandler);
            mainModel.CurrentUser.InitTasks();

            if (sysTrayModel != null)
            {
                mainModel.SystrayModel = sysTrayModel;
            }

            App.Current.Global.Log(false, "Starting main prepareOnce()", WinguiErrorCodes.LoginError, LogSeverity.Info);

            // With onlyReinit the model is prepared lazily and the tutorial or popup step below is
            // skipped.
            mainModel.IsLazyPrepare = onlyReinit;

            mainModel.Prepare();
            // WebDav starts right after Prepare, whether this is a full start or only a reinit.
            WebDavUiHandler.Instance.StartWebDav();

            if (!onlyReinit)
            {
                try
                {
                    // Coming from registration offers the coachmark tour without writing the
                    // config file. Otherwise the general popup logic may update it. Failures are
                    // logged as critical and do not stop the method.
                    if (fromRegistration)
                        mainModel.ShowCoachmarksTutorial(suppressConfigFileChange: true, offerTheTour: true);
                    else
                        mainModel.MaybeShowGeneralPopup(suppressConfigFileChange: false);
                }
                catch (Exception ex)
                {
                    App.Current.Global.Log(false, "Failed to run show tutorial logic! This is quite critical.", ex, WinguiErrorCodes.LoginError, LogSeverity.Critical);
                }
            }


            // The callback is queued on the main window's dispatcher at the given priority. With
            // the default ApplicationIdle it runs only after the dispatcher has finished
            // higher-priority work.
            if (dispatchAfterPrepared != null && mainModel.MainWindowVM.Dispatcher != null)
                mainModel.MainWindowVM.Dispatcher.BeginInvoke(dispatchAfterPrepared, priority);

            return true;
        }

        //  MainModel.Stop has its own task400sec timeout. It has both synch and async parts, async is for waiting for  canceling token to trigger
        // We kill anything in an Async Task, and the async part  of MainModel.Stop will cancel when task400s  triggers to stop the workspace handler.
        // Also, it waits for the async part of the token to finish, including workspace handler stop -> needs to be canceled or it waits 400 sec...
        // next, mainmodel waits for the tasks to finish. Many uploads -> worker waits 800 timeout has a TaskCanceled exception -> logged
        // So... stops happen async; time limited; uploads cut off; 
        // tasks400sec end at 400s mark; task800 at 800s mark, GC finalizers too.
        /// <summary>
        /// Running an async shutdown ending everything (tasks, making sure WorkspaceHandler-Stop happens). Topmost exception: ManagedThreadAbortException if shutdown is still running after 800sec.
        /// </summary>
        internal static Task DeinitializeAllModelsAsync(TimeSpan? shutdownTimeout = null, ShutdownType modeToShutdown = ShutdownType.ShutdownOnlyUserSpecific, bool killSystrayIcon = false)
        {
            // The body runs on the default task scheduler after Start, not on the UI thread, and
            // the returned task completes when the body finishes. If no main model resource exists
            // the task ends without doing anything.
            var task = new Task(() =>
            {
                // Without a given timeout the default shutdown timeout from Consts is used for
                // both the inner stop and the outer limit.
                if (shutdownTimeout == null)
                    shutdownTimeout = Consts.DefaultShutdownMainModelTimeout;

                if (Application.Current.Resources["mainModel"] is MainModel)
                {
                    MainModel mainM = Application.Current.Resources["mainModel"] as MainModel;

                    // The pre-stop step runs only once; a model already stopped or stopping skips
                    // it.
                    if (!mainM.Stopped && !mainM.Stopping)
                        mainM.BeforeStopEverything();

                    if (Application.Current.Resources["systrayModel"] is SystrayModel)
                    {
                        var sysTr = Application.Current.Resources["systrayModel"] as SystrayModel;

                        //we set the notify icon to not visible
                        try
                        {
                            // Leaving the whole application, or an explicit request, removes the
                            // tray icon. Every other mode only resets it so it can be used again.
                            // Errors are ignored.
                            if (modeToShutdown == ShutdownType.ShutdownApplication || killSystrayIcon)
                                sysTr.DisposeSystray();
                            else
                                sysTr.ResetSystray();
                        }
                        catch
                        {
                        }

                    }

                    // Modes not listed here, such as NoShutdown, skip WebDav, process stopping and
                    // ShutdownCall completely.
                    if (ShutdownType.ShutdownOnlyUserSpecific == modeToShutdown || ShutdownType.ShutdownGlobal == modeToShutdown || ShutdownType.ShutdownApplication == modeToShutdown)
                    {
                        try
                        {
                            WebDavUiHandler.Instance.StopWebDav(true);
                        }
                        catch
                        {
                        }

                        App.Current.Global.Log(true, "Stopping processes if needed", WinguiErrorCodes.ShutdownError, LogSeverity.Debug);

                        // Stays true when the model was already stopped or stopping, so
                        // ShutdownCall then runs as if the stop had succeeded.
                        bool successfulStop = true;


                        if (!mainM.Stopped && !mainM.Stopping)
                        {
                            // it waits for all zenlavo synch packets to finish and stuff if success
                            try
                            {
                                // The outer limit is one second longer than the timeout passed to
                                // the stop itself. For a 400 s timeout the inner stop gets 400 s
                                // and the wrapper gives up at 401 s, so the stop's own timeout
                                // normally fires first.
                                successfulStop = TimeLimitedAction.RunTimeLimitedAction(
                                                                    () => mainM.StopProcessesAndDisposeUserSpecific((TimeSpan)shutdownTimeout, all: true, disposeGlobal: false),
                                                                    (TimeSpan)shutdownTimeout + TimeSpan.FromSeconds(1));
                            }
                            catch (TimeoutException)
                            {
                                // On the outer timeout the still-held unmanaged objects are
                                // written to the exception log, with stack traces only when
                                // savingAllStackTraces is on. Errors while building that text are
                                // discarded.
                                successfulStop = false;
                                // shutdown is canceled, the closing of zenlavoapi or the heldunmanaged needs to happen
                                try
                                {
                                    var heldUnmngs = App.Current.Global.ZenlavoApiFactory.GetUnmanagedObjects();

                                    string heldunmntroubleshoot = null;
                                    if (mainM.Global.savingAllStackTraces)
                                        heldunmntroubleshoot = heldUnmngs.Aggregate("", (current, st) => current + st.Item1.ToString() + Environment.NewLine  
                                                                                       + "stack trace: " + st.Item3?.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                                    else
                                        heldunmntroubleshoot = heldUnmngs.Aggregate("", (current, st) => current + st.Item1.ToString() + " ");

                                    App.logExc("Held unmanageds while trying to StopProcessesAndDisposeUserSpecific: " + heldunmntroubleshoot);

                                }
                                catch
                                {
                                    // trash any
                                }
                            }
                            catch (Exception exc)
                            {
                                App.logExc(exc.ToString());
                                successfulStop = false;
                            }
                        }

                        // The stop result decides what ShutdownCall does. A failed stop makes it
                        // call CriticalShutdown on the workspace.
                        if (!successfulStop)
                        {
                            App.Current.Global.Log(true, "Stop all processes failed.", WinguiErrorCodes.ShutdownError, LogSeverity.Error);
                            ShutdownCall(false, modeToShutdown);
                            return;
                        }
                        else
                        {
                            ShutdownCall(true, modeToShutdown);
                        }
                    }
                }
            });
            task.Start();
            return task;
        }

        /// <summary>
        /// Shutdowns the app. Top-most timeout expriration is ExitFromZenlavoTimeout.
        /// </summary>
        internal static void ShutdownCall(bool successfulStop, ShutdownType shutdownMode)
        {
            // Only close sst if the workspacehandler closed successfully (when sst isn't called it leaves unmanaged resource)
            // -> Closes sst and Global variable clean
            if (shutdownMode == ShutdownType.NoShutdown || shutdownMode == ShutdownType.ShutdownOnlyUserSpecific)
                return;            

            // Records whether the cleanup below exceeded its limit; ShutdownApplication then uses
            // it to choose between Environment.Exit and a dispatcher shutdown.
            bool timeOut = false;

            try
            {
                // Every cleanup step is wrapped in its own try/catch, so one failing step does not
                // skip the ones after it. The whole sequence is limited by ExitFromZenlavoTimeout.
                TimeLimitedAction.RunTimeLimitedAction(() =>
                {
                    // Since this is not the UI thread it doesn't freeze.
                    try //Shouldn't alert user to failed log
                    {
                        // The STA scheduler is stopped first so it takes no further work while
                        // global state is torn down.
                        App.Current.StaTaskScheduler.StopAndClear();
                    }
                    catch
                    {
                        // nothing
                    }

                    try //Shouldn't alert user to failed log
                    {
                        Settings.Default.Save();
                    }
                    catch
                    {
                        // nothing
                    }

                    // Have to dispose devconsole, because it still can dispatch deleting the log file...
                    try
                    {
                        if (DevConsole.Instance != null)
                        {
                            // Disposed before CleanGlobal because the dev console can still
                            // dispatch work that deletes the log file.
                            DevConsole.Instance.SafeDispose();
                        }
                    }
                    catch
                    {
                        // nothing
                    }

                    try
                    {
                        App.Current.Global.CleanGlobal();
                    }
                    catch
                    {
                        // nothing
                    }

                    try
                    {
                        // Only a failed stop from DeinitializeAllModelsAsync leads to the critical
                        // shutdown of the workspace.
                        if (!successfulStop)
                            App.Current.Global.Workspace.CriticalShutdown();
                    }
                    catch
                    {
                        // nothing
                    }

                    try
                    {
                        // After the workspace reference is dropped, collection and finalizers run
                        // twice. Objects whose finalizers release other objects can then be
                        // reclaimed in the second pass.
                        App.Current.Global.NullWorkspace();
                        GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                        GC.WaitForPendingFinalizers();
                        // dlls have to be released manually as they use the workspacehandler
                        GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                        GC.WaitForPendingFinalizers();
                    }
                    catch
                    {
                        // nothing
                    }

                }, Consts.ExitFromZenlavoTimeout);
            }
            catch (TimeoutException)
            {
                // Shutdown takes too much time
                timeOut = true;


                try
                {
                    // Same diagnostic as in DeinitializeAllModelsAsync, labeled for the
                    // CleanGlobal step.
                    var heldUnmngs = App.Current.Global.ZenlavoApiFactory.GetUnmanagedObjects();

                    string heldunmntroubleshoot = null;
                    if (App.Current.Global.savingAllStackTraces)
                        heldunmntroubleshoot = heldUnmngs.Aggregate("", (current, st) => current + st.Item1.ToString() + Environment.NewLine
                                                                       + "stack trace: " + st.Item3?.ToString() + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                    else
                        heldunmntroubleshoot = heldUnmngs.Aggregate("", (current, st) => current + st.Item1.ToString() + " ");

                    App.logExc("Held unmanageds while trying to CleanGlobal: " + heldunmntroubleshoot);

                }
                catch
                {
                    // trash any
                }
            }
            catch (Exception e)
            {
                // Some unknown error... We should log this
                App.logExc(e.ToString());
            }

            try
            {
                // Only ShutdownApplication ends the process. After a timeout it exits at once with
                // code 0; otherwise the dispatcher is shut down. ShutdownGlobal returns with the
                // process still running.
                if (shutdownMode == ShutdownType.ShutdownApplication)
                {
                    if (timeOut)
                        Environment.Exit(0);
                    else
                        Application.Current.Dispatcher.InvokeShutdown();
                }
            }
            catch (Exception)
            {

            }
        }


        [Obsolete("This method is obsolete. It can cause Access Violation eg. when updating! Use ShutdownCall(bool successfulStop) instead.", false)]
        public static void ForceShutdown(bool async)
        {
            try
            {
                // Errors from the critical shutdown are ignored so the application shutdown below
                // still happens.
                App.Current.Global.Workspace.CriticalShutdown();
            }
            catch
            {
                // nothing
            }

            // async=true shuts down the dispatcher; async=false calls Application.Shutdown.
            if (async)
                Application.Current.Dispatcher.InvokeShutdown();
            else
                Application.Current.Shutdown();
        }

        /// <summary>
        /// Stops all the processes async and then calls ShutdownCall
        /// </summary>
        internal static async void ExitFromZenlavo()
        {
            // async void: the caller cannot await this method or catch its exceptions. If a sync
            // is running and the user answers No, nothing changes.
            bool isSyncing = await checkMainModelIsSyncing();
            if (isSyncing && !await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.Global_ShutdownStillSyncing, Resources.MessageBox_Yes, Resources.MessageBox_No, secondLine: Resources.Global_ShutdownStillSyncingDescription))
                return;

            if (Application.Current.Resources["systrayModel"] is SystrayModel)
            {
                var sysTr = Application.Current.Resources["systrayModel"] as SystrayModel;
                //we reset the systray menu
                try
                {
                    // The tray is reset and shows the no-internet icon and an exiting status while
                    // the shutdown runs. Errors are ignored.
                    sysTr.ResetSystray();
                    sysTr.SystrayIcon.ChangeIcon(new System.Drawing.Icon(ContextEnvironment.GetSystrayNoInternet(true)));
                    sysTr.SystrayNotVM.StatusMessage = Resources.Misc_ExitingApp;
                }
                catch
                {

                }
            }

            // The returned task is not awaited, so this method returns while the shutdown
            // continues on the pool, bounded by ExitFromZenlavoTimeout.
            DeinitializeAllModelsAsync(Consts.ExitFromZenlavoTimeout, modeToShutdown: ShutdownType.ShutdownApplication);
        }

        /// <summary>
        /// Can return false, if MainModel null
        /// </summary>
        /// <returns></returns>
        private static async Task<bool> checkMainModelIsSyncing()
        {
            // Asks the main model whether a sync is running; without a main model resource the
            // answer is false.
            if (Application.Current.Resources["mainModel"] is MainModel)
            {
                return await (Application.Current.Resources["mainModel"] as MainModel).CheckIfSyncing();
            }
            return false;
        }

        /// <summary>
        /// Starts a new instance of the running executable and ends the current process right away
        /// with exit code 0, without the shutdown sequence above.
        /// </summary>
        internal static void KillAndHardRestartClientNow(string restartParam = null)
        {
            try
            {
                // The tray icon is hidden and disposed before Exit so no icon is left behind.
                // Errors here do not stop the restart.
                if (Application.Current.Resources["systrayModel"] is SystrayModel)
                {   // for safety...
                    SystrayModel systray = Application.Current.Resources["systrayModel"] as SystrayModel;
                    systray.SystrayIcon.IsVisible = false;
                    systray.SystrayIcon.Dispose();
                }
            }
            catch
            {
            }
            if (restartParam == null)
                Process.Start(Assembly.GetExecutingAssembly().Location, "/restart");
            else
            {
                // At most one leading slash is removed before one is added back, so "update" and
                // "/update" both become "/update". A null argument means "/restart".
                if (restartParam.StartsWith("/"))
                {
                    restartParam = restartParam.Substring(1);
                }

                Process.Start(Assembly.GetExecutingAssembly().Location, "/" + restartParam);
            }

            Environment.Exit(0);
        }

        internal static void TryShowSettingsWindow()
        {
            // Does nothing without a main model resource. The work is queued with BeginInvoke, so
            // this can be called from any thread and returns before the window is shown.
            if (Application.Current.Resources["mainModel"] is MainModel)
            {
                var mM = Application.Current.Resources["mainModel"] as MainModel;
                try
                {
                    App.Current.Dispatcher.BeginInvoke(new Action(() => 
                    {
                        try
                        {
                            // Selecting settings comes before showing and activating the window,
                            // so the window opens on the settings page.
                            mM.MainWindowVM.SettingsSelected = true;
                            App.Current.MainWindow.ShowWindow();
                            App.Current.MainWindow.Activate();
                        }
                        catch (Exception ex)
                        {
                            App.Current.Global.Log(true, "Failed to show settings by toggling SettingsSelected to true.", ex, WinguiErrorCodes.SettingsError, LogSeverity.Error);
                        }
                    }));
                }
                catch (Exception ex)
                {
                    App.Current.Global.Log(true, "Failed to show settings window from ModelInitializer.", ex, WinguiErrorCodes.SettingsError, LogSeverity.Error);
                }
            }
        }
    }

    /// <summary>
    /// Turns an event with an argument into an action for its own slot in a MultiEventAggregator.
    /// Each connector takes a new id when it is constructed.
    /// </summary>
    public class EventConnector<T>
    {
        Utilities.MultiEventAggregator hostEvents;
        int id;
        Action<T> eventAction;

        public EventConnector(MultiEventAggregator host, Action<T> eventaction)
        {
            hostEvents = host;
            eventAction = eventaction;
            id = hostEvents.GetId();
        }

        public void EventHandler(T param)
        {
            // The argument is captured in a closure. A later call for the same id replaces it
            // before the worker has run it, so only the newest argument is handled.
            Action toRun = () => { eventAction(param); };
            hostEvents.RegisterEventAction(id, toRun);
        }
    }

    // thread safe multi event aggregator, different events count eventaggregators independently
    public class MultiEventAggregator
    {
        int counter;
        /// <summary>
        /// Per-id slot: the action waiting to run, or null, and the TickCount at which the slot
        /// last ran an action.
        /// </summary>
        class EventData
        {
            public Action EventAction;
            public int LastRunTime;

            public EventData(Action eventAction)
            {
                EventAction = eventAction;
                // Sets the last run 3001 ms in the past, so the first action for a new id is older
                // than the 3000 ms window and runs on the worker's next pass.
                LastRunTime = Environment.TickCount - aggregationTime - 1;
            }
        }

        /// <summary>
        /// Wakes the worker when new actions are queued; otherwise the worker waits until the
        /// nearest slot's window ends.
        /// </summary>
        ManualResetEventSlim eventSignal = new ManualResetEventSlim(false);
        const int aggregationTime = 3000;
        ConcurrentDictionary<int, EventData> events;
        /// <summary>
        /// Actions from any thread arrive here and are copied into the slots only by the worker
        /// thread, so the slot fields are written by that thread alone.
        /// </summary>
        ConcurrentQueue<Tuple<int, Action>> eventWaitQueue;

        public MultiEventAggregator()
        {
            eventWaitQueue = new ConcurrentQueue<Tuple<int, Action>>();

            counter = 0;
            events = new ConcurrentDictionary<int, EventData>();

            // The loop runs on a pool task for the life of the object. An exception that escapes
            // it is logged as critical and ends the loop for good.
            Task.Factory.StartNew(() => 
            {
                try
                {
                    EventWorkerLoop();
                }
                catch (Exception ex)
                {
                    App.Current.Global.Log(false, "MultiEventAggregator failed while running. Reason: ", ex, WinguiErrorCodes.EventHandlerError, LogSeverity.Critical);
                }
            });
        }

        public int GetId()
        {
            // Interlocked gives unique ids starting at 1, even when several threads call this at
            // once.
            int id = Interlocked.Increment(ref counter);
            if(!events.TryAdd(id, new EventData(null)))
                App.Current.Global.Log(true, "Could not add new event for multi event aggregator", WinguiErrorCodes.SchedulerError, LogSeverity.Critical);
            return id;
        }

        public void Wake()
        {
            eventSignal.Set();
        }

        /// <summary>
        /// Only queues and signals; the action runs later on the worker thread, never on the
        /// caller's thread.
        /// </summary>
        public void RegisterEventAction(int id, Action eventAction)
        {
            eventWaitQueue.Enqueue(new Tuple<int, Action>(id, eventAction));
            Wake();
        }

        void EventWorkerLoop()
        {
            while(true)
            {
                Tuple<int, Action> result;
                while(eventWaitQueue.TryDequeue(out result))
                {
                    // The newest queued action for an id overwrites any one still waiting, which
                    // merges bursts into one call. An id not obtained from GetId makes this
                    // indexer throw and ends the loop.
                    events[result.Item1].EventAction = result.Item2;
                }

                int minToWait = Int32.MaxValue;
                int currentTime = Environment.TickCount;

                foreach (var actionPair in events)
                {
                    if (actionPair.Value.EventAction != null)
                    {
                        int time = currentTime - actionPair.Value.LastRunTime;
                        // Runs an action only when more than 3000 ms have passed since its slot
                        // last ran. Example: after a run at t=0, actions queued at t=1000 and
                        // t=2000 collapse into the later one, which runs on the first pass after
                        // t=3000.
                        if (time > aggregationTime)
                        {
                            try
                            {
                                actionPair.Value.EventAction();
                            }
                            catch (Exception ex)
                            {
                                App.Current.Global.Log(true, "An event handler failed while event aggregating! ", ex, WinguiErrorCodes.EventHandlerError, LogSeverity.Error);
                            }
                            // The slot is cleared and stamped even when the action threw, so a
                            // failing handler is still held to the 3000 ms spacing.
                            actionPair.Value.EventAction = null;
                            actionPair.Value.LastRunTime = currentTime;
                        }
                        else
                        {
                            // Remaining time of the nearest window. With no pending actions it
                            // stays Int32.MaxValue and the worker sleeps until Wake.
                            minToWait = Math.Min(minToWait, aggregationTime - time);
                        }
                    }
                }

                // Returns early on Wake or times out when the nearest window ends. Reset re-arms
                // the signal for the next pass.
                eventSignal.Wait(minToWait);
                eventSignal.Reset();
            }
        }
    }

    public class NotifyIconManager
    {
        /// <summary>
        /// Created lazily on first read; the protected setter lets a derived class replace the
        /// instance.
        /// </summary>
        public static NotifyIconManager Instance
        {
            get
            {
                if(instance == null)
                {
                    Instance = new NotifyIconManager();
                }
                return instance;
            }
            protected set
            {
                instance = value;
            }
        }
        private static NotifyIconManager instance;

        public SystrayModel SystrayModel 
        {
            get
            {
                return systrayModel;
            }

            // Each assignment adds another handler to the icon's ToolTipClicked event. The handler
            // runs the current click action once and then sets it to null, so a second click does
            // nothing until a new tip sets an action.
            set
            {
                systrayModel = value;
                systrayModel.SystrayIcon.ToolTipClicked += (sender, e) => 
                {
                    var act = BalloonTipClickAction;
                    if (act != null)
                    {
                        try
                        {
                            act.SafeInvoke();
                        }
                        catch { }
                    }
                    BalloonTipClickAction = null;
                };
            }
        }
        /// <summary>
        /// Will be filled again with null, after the user clicks for the first time somewhere on the window (registered for some events only!)
        /// </summary>
        public System.Action BalloonTipClickAction {get; set;}

        private SystrayModel systrayModel;
        /// <summary>
        /// Keys are header and message joined with no separator, so ("ab","c") and ("a","bc") count
        /// as the same message.
        /// </summary>
        private HashSet<string> shownTipMessages = new HashSet<string>();

        public NotifyIconManager()
        {
            systrayModel = null;
        }

        internal void ShowBalloonTip(string header, string message, Action clickAction = null, int millisecondsDelay = -1, bool force = false)
        {
            // Only delays of 1000 ms or more are delayed. The sleep runs on a long-running process
            // and the tip is then shown on the UI thread. For example, 500 shows at once and 2000
            // shows after about two seconds.
            if (millisecondsDelay != -1 && millisecondsDelay>999)
            {
                try {
                    AsyncExtension.CallALongRunningProcess(() =>
                    {
                        System.Threading.Thread.Sleep(millisecondsDelay);
                    },
                    () =>
                    {
                        // Delayed balloon tip
                        App.Current.Dispatcher.BeginInvoke(new Action(() => 
                        { 
                            // The click action is set when the tip is actually shown, so a tip
                            // shown in between is not given this action.
                            BalloonTipClickAction = clickAction;
                            ShowTheBalloonTip(header, message, 7000, BalloonIcon.Info, force);
                        }));
                    }
                    );
                }
                catch(Exception) { }
            }
            else
            {
                BalloonTipClickAction = clickAction;
                // Balloon tip
                ShowTheBalloonTip(header, message, 7000, BalloonIcon.Info, force);
            }
        }

        internal void ShowBalloonWarning(string header, string message, Action clickAction = null, bool force = false)
        {
            BalloonTipClickAction = clickAction;
            ShowTheBalloonTip(header, message, 7000, BalloonIcon.Warning, force);
        }

        /// <summary>
        /// Will show the BalloonTip only once. Every message can appear only once, until the user "clears" all the already shown messages by clicking on any of them.
        /// </summary>
        internal void OnceShowBalloonTip(string header, string message, Action clickAction = null, BalloonIcon icon = BalloonIcon.Info, bool force = false)
        {
            // A message is recorded only when ShowTheBalloonTip returns true. That also happens
            // when notifications are disabled or the session is locked, so those messages count as
            // shown and are suppressed later.
            if (!shownTipMessages.Contains(header + message))
            {
                BalloonTipClickAction = clickAction;
                if(ShowTheBalloonTip(header, message, 7000, icon, force))
                    shownTipMessages.Add(header + message);
            }

            // The set is emptied once it holds more than 1000 entries, so memory stays bounded and
            // old messages can appear again.
            if (shownTipMessages.Count > 1000)
            {
                shownTipMessages.Clear();
            }
        }

        // true if the tip was shown
        private bool ShowTheBalloonTip(string header, string message, int showTime, BalloonIcon icon, bool force)
        {
            // Returns false when there is no systray model or icon yet, so OnceShowBalloonTip will
            // try again next time.
            if (SystrayModel == null || SystrayModel.SystrayIcon == null)
            {
                return false;
            }

            // Disabled notifications are reported as shown (true) unless force is set. A missing
            // Global or settings object does not block the tip.
            if(!force && App.Current?.Global?.GlobalSpecificData != null && !App.Current.Global.GlobalSpecificData.EnableDesktopNotifications)
                return true;

            // don't display any BalloonTips if the session is locked.
            if (App.Current?.Global?.ComputerStatusChecker?.IsSessionLocked == true)
                return true;

            try
            {
                SystrayModel.SystrayIcon.ShowBalloonTip(header, message, showTime, icon);
                return true;
            }
            catch (Exception ex)
            {
                App.Current.Global.Log(true, "Failed to show balloon tip. " ,ex, WinguiErrorCodes.SystrayError, LogSeverity.Error);
            }
            // Reached only when showing the tip threw; the error is logged and false is returned.
            return false;
        }

        public void OnceShowBalloonWarning(string header, string message, Action clickAction = null, bool force = false)
        {
            OnceShowBalloonTip(header, message, clickAction, BalloonIcon.Warning, force);
        }

        /// <summary>
        /// The list of already shown tips will be empty after calling this.
        /// </summary>
        internal void CloseBalloonTip()
        {
            // Hides the tray icon and shows it again at once; this toggle is how the current
            // balloon is closed. It needs SystrayModel to be set.
            SystrayModel.SystrayIcon.IsVisible = false;
            SystrayModel.SystrayIcon.IsVisible = true;
        }
    }

    /// <summary>
    /// Reads and writes the current user's tray icon list stored as one binary registry value. The
    /// value is a 20-byte header followed by fixed 1640-byte blocks, one per icon.
    /// </summary>
    public class NotifyTraySettings: IDisposable
    {
        public const string RegKeyName = @"Software\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\TrayNotify";
        public const string RegValueName = @"IconStreams";

        public RegistryKey RegKey { get; protected set; }
        public byte[] Header { get; protected set; }
        public NotifyIconData[] Items { get; protected set; }

        private NotifyTraySettings() { }

        public static NotifyTraySettings GetCurrent()
        {
            // Opened writable so Save can write back through the same key. Returns null when the
            // key or value is missing.
            var regKey = Registry.CurrentUser.OpenSubKey(RegKeyName, true);
            if (regKey == null) return null;
            var regValue = (byte[])regKey.GetValue(RegValueName);
            if (regValue == null) return null;

            var result = new NotifyTraySettings() { RegKey = regKey, Header = regValue.Take(20) };
            // Bytes after the last full block are dropped. For example, 3300 bytes give
            // (3300-20)/1640 = 2 items, and a value of only the header gives 0.
            int count = (regValue.Length - 20) / 1640;
            result.Items = new NotifyIconData[count];
            for (int i = 0; i < count; i++)
            {
                result.Items[i] = new NotifyIconData(regValue.SubArray(20 + i * 1640, 1640));
            }
            return result;
        }

        /// <summary>
        /// Matches the text case-insensitively as a substring of each decoded name and gives every
        /// match the new mode. Returns false when the registry data is missing or nothing matches.
        /// </summary>
        public static bool QuickProgramSet(string programSubString, NotifyIconData.Modes newMode = NotifyIconData.Modes.ShowIconAndNotifications)
        {
            var current = NotifyTraySettings.GetCurrent();
            if (current == null) return false;
            var programs = current.Items.Where(x => x.Name.ToLower().Contains(programSubString.ToLower())).ToArray();
            if (programs.Length == 0) return false;
            foreach (var program in programs) program.Mode = newMode;
            current.Save();
            return true;
        }

        public void Save()
        {
            // Writes the header followed by all blocks in their original order, so the value has
            // 20 + n*1640 bytes and any dropped trailing bytes are not written back.
            RegKey.SetValue(RegValueName, (new[] { Header, Items.SelectMany(x => x.BlockData) }).SelectMany(x => x).ToArray());
        }

        public void Dispose()
        {
            RegKey.Dispose();
        }
    }

    /// <summary>
    /// One 1640-byte block from the tray value. The name is read from the first 528 bytes, and the
    /// mode is the single byte at offset 528.
    /// </summary>
    public class NotifyIconData
    {
        const int ModeOffset = 528;

        public byte[] BlockData { get; protected set; }
        public string Name { get; protected set; }
        public Modes Mode
        {
            // Reads and writes the byte in BlockData directly, so a change is written to the
            // registry the next time Save runs.
            get { return (Modes)BlockData[ModeOffset]; }
            set { BlockData[ModeOffset] = (byte)value; }
        }

        public NotifyIconData(byte[] blockData)
        {
            BlockData = blockData;
            // Reads the first 528 bytes as UTF-16, cuts at the first NUL and applies Transform.
            Name = Transform(new string(Encoding.Unicode.GetString(BlockData.Take(ModeOffset)).TakeWhile(c => c != '\0').ToArray()));
        }

        private static string Transform(string value)
        {
            // Moves each ASCII letter 13 places within its case and leaves every other character
            // as it is; applying it twice returns the input.
            return new string(value.ToCharArray().Select(c => (char)(('a' <= c && c <= 'z') ? (c > 'm' ? c - 13 : c + 13) : ('A' <= c && c <= 'Z' ? c > 'M' ? c - 13 : c + 13 : c))).ToArray());
        }

        public override string ToString()
        {
            return Name + ": " + Mode;
        }

        /// <summary>
        /// Stored as the byte values 0, 1 and 2 in declaration order, so reordering members changes
        /// what is read and written.
        /// </summary>
        public enum Modes
        {
            OnlyShowNotifications,
            HideIconAndNotifications,
            ShowIconAndNotifications
        }
    }
}
