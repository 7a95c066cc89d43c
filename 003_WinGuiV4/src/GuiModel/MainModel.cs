using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Microsoft.Win32;
using WinGuiV4.GuiModel.Login;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The model of the signed-in user's main window (application resource "mainModel"): the tresor list and its sync,
    /// the content beside the list, the tray's view of the user, and the way out (sign out, stop).
    /// ModelInitializer.InitializeMainModel sets Global and CurrentUser and calls Prepare at each sign-in.
    /// </summary>
    public partial class MainModel : ModelBase
    {
        public MainModel()
        {
            MainWindowVM = new MainWindowViewModel();
            initTresorCommands();
            ContentSwitcher = new AdditionalContentSwitcher(MainWindowVM);
            ZenlavoOsManager = new ZenlavoOsManager();
        }

        public GlobalObjects Global { get; set; }
        public UserSpecificObjects CurrentUser { get; set; }
        public SystrayModel SystrayModel { get; set; }
        public bool FromRegistration { get; set; }

        /// <summary>Prepare only re-initialises the session of the signed-in user (ModelInitializer's onlyReinit).</summary>
        public bool IsLazyPrepare { get; set; }

        public MainWindowViewModel MainWindowVM { get; private set; }
        public SynchronizeModel SyncModel { get; set; }
        public AdditionalContentSwitcher ContentSwitcher { get; private set; }
        public ZenlavoOsManager ZenlavoOsManager { get; private set; }

        public bool LoggedIn { get; private set; }
        public bool Stopping { get; private set; }
        public bool Stopped { get; private set; }

        /// <summary>The user has DRM protected tresors.</summary>
        public bool IsDrmUser { get; set; }
        public bool DrmFullReinstallToolTipEnabled { get; set; }

        /// <summary>The sync state of the user changed (the tray shows it).</summary>
        public event Action SyncStateChanged;
        public event Action DrmStatusChanged;

        #region ModelBase

        public override void RunOnGui(Action guiTask, DispatcherPriority prio = DispatcherPriority.ApplicationIdle)
        {
            MainWindowVM.Dispatcher?.BeginInvoke(guiTask, prio);
        }

        /// <summary>Once: the dispatcher of the view-models.</summary>
        public override void PrepOnce()
        {
            var dispatcher = new WpfEventDispatcher(Application.Current.Dispatcher);
            MainWindowVM.Dispatcher = dispatcher;
            MainWindowVM.TresorsVM.Dispatcher = dispatcher;
            MainWindowVM.OverallSyncInfo.Dispatcher = dispatcher;
        }

        /// <summary>At each sign-in: the session of CurrentUser (sync, tresor list, link manager, DRM), the cloud info, and the update of Outlook's add-in where it is out of date.</summary>
        public override void Prepare()
        {
            base.Prepare();
            if (IsLazyPrepare && LoggedIn)
            {
                Reinit();
                return;
            }

            Stopping = false;
            Stopped = false;

            SyncModel = new SynchronizeModel(CurrentUser);
            MainWindowVM.TresorsVM.TresorList.Clear();
            MainWindowVM.IsTresorNeverSelected = true;
            MainWindowVM.AllTresorsSelected = true;
            startTresors();

            SystemEvents.PowerModeChanged += systemEvents_PowerModeChanged;
            LoggedIn = true;

            loadTresors();
            RaiseSyncStateChanged();
            cloudInfoFetched = fetchCloudInfo();
            Task.Run(() => Outlook.OutlookHelpers.CheckAndUpdatePlugin(false));
        }

        public override void Leave()
        {
            ContentSwitcher.UnloadContent(false, 0);
        }

        #endregion

        /// <summary>Reads the tresors and the cloud info again (after the sign-in data changed).</summary>
        public void Reinit()
        {
            if (!LoggedIn)
                return;
            GetCloudInfo(forceRefresh: true, onCloudCommand: "reinit", directReturn: false);
            loadTresors();
        }

        /// <summary>The sync state of the user changed: the window's flags and the tray's status line follow.</summary>
        public void RaiseSyncStateChanged()
        {
            MainWindowVM.IsSyncEnabled = CurrentUser != null && CurrentUser.PolicyRestrictions[PolicyRestrictionType.Sync];
            if (SystrayModel != null)
                SystrayModel.SystrayNotVM.StatusMessage = syncStatusText();
            SyncStateChanged?.Invoke();
        }

        private string syncStatusText()
        {
            if (SyncModel == null || SyncModel.TresorControllers.Count == 0)
                return Properties.Resources.Global_SyncNoTresorsConnected;
            if (SyncModel.TresorControllers.Values.All(h => h.SyncPaused))
                return Properties.Resources.Global_SyncPaused;
            if (MainWindowVM.SyncInProgress)
                return Properties.Resources.MainWindow_SyncingNow;
            if (MainWindowVM.SyncPending)
                return Properties.Resources.Global_SyncPreparing;
            return "";
        }

        public void RaiseDrmStatusChanged()
        {
            DrmStatusChanged?.Invoke();
        }

        /// <summary>Whether one of the user's tresors is moving files now.</summary>
        public Task<bool> CheckIfSyncing()
        {
            return Task.Run(() => SyncModel != null && (SyncModel.IsSyncing() || MainWindowVM.CurrentlySyncingFileCount > 0));
        }

        /// <summary>The cloud info fetched at sign-in (Prepare); the NPS survey and the game wait for it.</summary>
        private Task cloudInfoFetched;

        /// <summary>After sign-in: the cloud info (plan, domain policy, NPS survey, game); the policy restrictions follow it, and a change of sync's goes to the tresor list.</summary>
        private Task fetchCloudInfo()
        {
            return Task.Run(() =>
            {
                var info = CurrentUser.ExecuteGetCloudInfo(CloudInfoRefreshMode.ForceRefresh, "login");
                if (info == null)
                    return;
                bool couldSync = CurrentUser.PolicyRestrictions[PolicyRestrictionType.Sync];
                CurrentUser.UpdatePolicyRestrictions(info);
                if (CurrentUser.PolicyRestrictions[PolicyRestrictionType.Sync] == couldSync)
                    return;
                TresorsModel.CurrentUser_SyncPolicyChangedTo(!couldSync);
                RunOnGui(RaiseSyncStateChanged);
            });
        }

        /// <summary>Refreshes the cloud info (subscription, limits, domain state); directReturn waits for it on this thread.</summary>
        public CloudInfo GetCloudInfo(bool forceRefresh, string onCloudCommand, bool directReturn)
        {
            var mode = forceRefresh ? CloudInfoRefreshMode.ForceRefresh : CloudInfoRefreshMode.LastKnownOrRefresh;
            if (directReturn)
                return CurrentUser.ExecuteGetCloudInfo(mode, onCloudCommand);
            Task.Run(() => CurrentUser.ExecuteGetCloudInfo(mode, onCloudCommand));
            return Global.CloudInfo;
        }

        private void systemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend || e.Mode == PowerModes.Resume)
                ComputerStatusChecker_SuspendStateChanged(e.Mode == PowerModes.Resume);
        }

        /// <summary>Sleep pauses the sync of all tresors; waking up resumes it and syncs them now.</summary>
        public void ComputerStatusChecker_SuspendStateChanged(bool isResumed)
        {
            if (SyncModel == null)
                return;
            foreach (var pair in SyncModel.TresorControllers.ToArray())
            {
                pair.Value.SyncPaused = !isResumed;
                if (isResumed)
                    SyncModel.SyncOneTresorNow(pair.Key);
            }
        }

        /// <summary>The coachmark tour runs (it comes with the tutorials).</summary>
        public bool IsCoachmarksRunning()
        {
            return false;
        }

        /// <summary>The Mastering Zenlavo game after registration (the coach marks of its steps are GamificationHandler, out).</summary>
        public void ShowCoachmarksTutorial(bool suppressConfigFileChange, bool offerTheTour)
        {
            if (!suppressConfigFileChange)
                Global.GlobalSpecificData.CoachmarksTutorialShown = true;
            if (!offerTheTour)
                return;
            cloudInfoFetched.ContinueWith(t => RunOnGui(() =>
            {
                var game = new MasteringZenlavoGameViewModel(() => Global.CloudInfo);
                var coach = new GamificationHandler(Application.Current.MainWindow as WindowHost, this);
                game.ShowNewTresorCommand = new DelegateCommand(_ => coach.ShowNewTresor());
                game.UploadFileCommand = new DelegateCommand(_ => coach.ShowUploadFiles());
                game.ShowTresorShareCommand = new DelegateCommand(_ => coach.ShowTresorShare());
                game.ShowFileLinkSendCommand = new DelegateCommand(_ => coach.ShowFileLinkSend());
                game.ShowVisitMyAccountCommand = new DelegateCommand(_ => coach.ShowVisitMyAccount());
                game.ShowAdminCenterCommand = new DelegateCommand(_ => coach.ShowAdminCenter());
                game.ShowUserAssignCommand = new DelegateCommand(_ => coach.ShowAdminCenter(true));
                game.HideTooltipCommand = new DelegateCommand(_ => coach.CloseAll());
                new MasteringZenlavoGameWindow { Owner = Application.Current.MainWindow, DataContext = game }.Show();
            }));
        }

        /// <summary>The NPS survey after sign-in, once the cloud info is fetched, when the cloud offers it and the core says to ask now.</summary>
        public void MaybeShowGeneralPopup(bool suppressConfigFileChange)
        {
            cloudInfoFetched.ContinueWith(t =>
            {
                if (Global.CloudInfo == null || Global.CloudInfo.NpsStatus != NpsStatus.Available)
                    return;
                bool showSurvey;
                var err = CurrentUser.ExecuteRequestNpsSurvey(CurrentUser.GlobalCanRunProvider, out showSurvey);
                if (err.IsError || !showSurvey)
                    return;
                RunOnGui(() =>
                {
                    var host = Application.Current.MainWindow as IDialogHostWindow;
                    if (host == null)
                        return;
                    var nps = new NpsModel(CurrentUser);
                    nps.NpsVM.Dispatcher = MainWindowVM.Dispatcher;
                    host.ShowModalDialog(new NpsWindow { DataContext = nps.NpsVM, HostWindow = host });
                });
            });
        }

        /// <summary>Installs or updates the Zenlavo add-in of Outlook.</summary>
        public void InstallOutlookPlugin()
        {
            Task.Run(() => Outlook.OutlookHelpers.CheckAndUpdatePlugin(true));
        }

        public void OpenSettings()
        {
            ModelInitializer.TryShowSettingsWindow();
        }

        #region the tresor list (MainModel.Tresors.cs)

        /// <summary>The tresor part's commands of the window (the dropped file).</summary>
        partial void initTresorCommands();

        /// <summary>Starts the tresor part of a session: tresor list, DRM, link manager, file opener.</summary>
        partial void startTresors();

        /// <summary>Reads the tresor list from the core.</summary>
        partial void loadTresors();

        partial void beforeStopTresors();

        /// <summary>The tresor list no longer follows the sync controllers.</summary>
        partial void stopTresorSync();

        /// <summary>Ends the tresor part of the session; stoppedInTime turns false if a part did not stop within the timeout.</summary>
        partial void stopTresors(TimeSpan timeout, ref bool stoppedInTime);

        #endregion

        #region sign out, stop

        /// <summary>Signs the user out: stops the session under the sign-out dialog, signs out in the core and shows the sign-in page.</summary>
        internal async void Logout(LogoutReason reason, LogoutMode mode)
        {
            Global.Log(false, "Signing out, reason: " + reason, WinguiErrorCodes.LogoutError, LogSeverity.Info);
            var signOut = new SignOutWindow();
            var signOutShown = (Application.Current.MainWindow as IDialogHostWindow)?.ShowModalDialogAsync(signOut);
            await ModelInitializer.DeinitializeAllModelsAsync();
            var ret = await Task.Run(() => Global.ExecuteLogout(mode));
            if (signOutShown != null && !signOutShown.IsCompleted)
                signOut.Close(true);
            if (ret != null && ret.IsError)
            {
                Global.Log(true, "Sign out failed in the core.", WinguiErrorCodes.LogoutError, LogSeverity.Error, ret);
                MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.MainModel_LogoutFailed, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, ret.ErrorString);
            }
            var page = new LoginWindow();
            ModelInitializer.InitializeLoginModel(Global);
            WindowsSwitcher.Switch(page);
        }

        public override string ToString()
        {
            return "MainModel";
        }

        public void BeforeStopEverything()
        {
            beforeStopTresors();
            CurrentUser?.BeforeStopEverything();
        }

        /// <summary>Ends the session of the user: sync, tresor list, content, link manager, DRM, then the user's objects (and the global ones). False if a part did not stop in time.</summary>
        public bool StopProcessesAndDisposeUserSpecific(TimeSpan timeout, bool all, bool disposeGlobal)
        {
            if (Stopping || Stopped)
                return true;
            Stopping = true;
            bool stoppedInTime = true;
            try
            {
                SystemEvents.PowerModeChanged -= systemEvents_PowerModeChanged;
                LoggedIn = false;

                stopTresorSync();
                SyncModel?.StopCleanDisposeSync(timeout);

                RunOnGui(() => ContentSwitcher.UnloadContent(false, 0));
                stopTresors(timeout, ref stoppedInTime);
                if (all && CurrentUser != null)
                    stoppedInTime &= CurrentUser.DestroyAsync().Wait(timeout);
                if (disposeGlobal)
                    Global?.CleanGlobal();
            }
            finally
            {
                Stopping = false;
                Stopped = true;
            }
            return stoppedInTime;
        }

        #endregion
    }
}
