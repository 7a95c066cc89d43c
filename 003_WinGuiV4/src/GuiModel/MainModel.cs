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
using WinGuiV4.Outlook;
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
    public class MainModel : ModelBase
    {
        public MainModel()
        {
            MainWindowVM = new MainWindowViewModel();
            MainWindowVM.DropFile = new DelegateCommand(dropFile);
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
        public TresorsModel TresorsModel { get; private set; }
        public SynchronizeModel SyncModel { get; set; }
        public AdditionalContentSwitcher ContentSwitcher { get; private set; }
        public ZenlavoOsManager ZenlavoOsManager { get; private set; }
        internal RmsModel RmsModel { get; private set; }
        internal EncryptedLinkManager EncryptedLinkManager { get; private set; }
        internal FileOpener FileOpener { get; private set; }

        /// <summary>The uploads and downloads of the cloud browsers, per tresor (set where a store is made).</summary>
        public IUpDownStore UpDownloadStore { get; set; }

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

        /// <summary>At each sign-in: the session of CurrentUser (sync, tresor list, link manager, DRM).</summary>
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
            RmsModel = new RmsModel(CurrentUser, MainWindowVM.Dispatcher);
            EncryptedLinkManager = new EncryptedLinkManager(CurrentUser, MainWindowVM.Dispatcher);
            FileOpener = new FileOpener(CurrentUser, SyncModel, UpDownloadStore);

            MainWindowVM.TresorsVM.TresorList.Clear();
            MainWindowVM.IsTresorNeverSelected = true;
            MainWindowVM.AllTresorsSelected = true;
            TresorsModel = new TresorsModel(this, CurrentUser, MainWindowVM.TresorsVM);
            SyncModel.TresorControllerChanged += TresorsModel.UpdateViewModelInfo;

            SystemEvents.PowerModeChanged += systemEvents_PowerModeChanged;
            LoggedIn = true;

            TresorsModel.UpdateTresors();
            RaiseSyncStateChanged();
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
            TresorsModel.UpdateTresors();
        }

        public void RaiseSyncStateChanged()
        {
            MainWindowVM.IsSyncEnabled = CurrentUser != null && CurrentUser.PolicyRestrictions[PolicyRestrictionType.Sync];
            SyncStateChanged?.Invoke();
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

        public bool IsSyncOn(IRuntimeId tresorId)
        {
            return MainWindowVM.TresorsVM.GetTresorById(tresorId) is TresorViewModel tvm && tvm.IsSyncOn;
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

        /// <summary>Sets the tresor icon of the synced tresors' folders again (all, or those whose tresor asks for it).</summary>
        public async Task RefreshOsSpecificStuff(bool onlyWhereNeeded, bool refreshExplorer)
        {
            foreach (var tvm in MainWindowVM.TresorsVM.TresorList.OfType<TresorViewModel>().Where(x => x.IsSyncOn && !string.IsNullOrEmpty(x.Path)).ToList())
            {
                try
                {
                    var tresor = CurrentUser.TresorHolder.TresorDict.ContainsKey(tvm.Id) ? CurrentUser.TresorHolder.TresorDict[tvm.Id] : null;
                    if (onlyWhereNeeded && (tresor == null || !await tresor.ShouldRefreshOsSpecificStuff()))
                        continue;
                    ZenlavoOsManager.SetFolderTresorIcon(tvm.Path, false, refreshExplorer);
                }
                catch (Exception e)
                {
                    Global.Log(true, "Failed to set the tresor icon of a folder.", e, WinguiErrorCodes.LocalError, LogSeverity.Warning);
                }
            }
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

        /// <summary>The coachmark tour after registration: its screens (Mastering Zenlavo game, tutorials) come with their own issue.</summary>
        public void ShowCoachmarksTutorial(bool suppressConfigFileChange, bool offerTheTour)
        {
        }

        /// <summary>The what's-new or NPS popup after sign-in: its screens come with their own issue.</summary>
        public void MaybeShowGeneralPopup(bool suppressConfigFileChange)
        {
        }

        #region Explorer and tray requests

        /// <summary>"Zenlavo" on a folder in Explorer: the new-tresor dialog for that folder.</summary>
        public void CreateTresor(string path, string name)
        {
            TresorsModel.NewCreateTresor(true, false, path);
        }

        public void ShowActivitiesForPath(string path)
        {
            string relPath;
            var tresorId = CurrentUser.GetTresorIDFromLocalPath(path, out relPath);
            if (tresorId == null || tresorId.IsInvalid)
                return;
            if (string.IsNullOrEmpty(relPath))
            {
                var tvm = MainWindowVM.TresorsVM.GetTresorById(tresorId);
                if (tvm != null)
                    TresorsModel.ShowActivitiesForTresor(tvm.Name, tvm.Id);
            }
            else
            {
                TresorsModel.ShowFileActivitiesForFilePath(path);
            }
        }

        public void ShowFileActivitiesForFilePath(string path)
        {
            TresorsModel.ShowFileActivitiesForFilePath(path);
        }

        public void ShowMembersForPath(string path)
        {
            string relPath;
            var tresorId = CurrentUser.GetTresorIDFromLocalPath(path, out relPath);
            if (tresorId == null || tresorId.IsInvalid)
                return;
            var tvm = MainWindowVM.TresorsVM.GetTresorById(tresorId);
            if (tvm != null)
                TresorsModel.OpenShareScreen(tvm.Id, CurrentUser.UserHandler.GetEmail());
        }

        /// <summary>A "zenlavo://openinvitation/..." link: the invitation of that tresor in the list.</summary>
        public void ShowMoreInvitationInfoForTresorUri(string tresorUri)
        {
            var pending = CurrentUser.GetPendingGuiTresors().Values.FirstOrDefault(p => p.UniqueId == tresorUri);
            if (pending == null)
                return;
            var ivm = MainWindowVM.TresorsVM.GetTresorById(pending.TresorId) as InvitationTresorViewModel;
            if (ivm == null)
                return;
            MainWindowVM.AllTresorsSelected = true;
            MainWindowVM.TresorsVM.ScrollToTresorId(ivm.Id);
            MainWindowVM.TresorsVM.MoreInvitationInfoCommand.Execute(ivm);
        }

        /// <summary>A file dropped on the window or sent from Explorer ("get encrypted link"): its link.</summary>
        private async void dropFile(object arg)
        {
            var path = arg as string;
            if (string.IsNullOrEmpty(path) || !File.Exists(path) || EncryptedLinkManager == null)
                return;
            IRuntimeId tresorId;
            string relPath;
            if (EncryptedLinkManager.IsFileInSyncedTresor(path, out tresorId, out relPath))
                await EncryptedLinkManager.ShareFileInTresor(relPath, tresorId, true);
            else
                await EncryptedLinkManager.ShareFileOutOfTresorWithWindow(path);
        }

        public void OpenSettings()
        {
            ModelInitializer.TryShowSettingsWindow();
        }

        /// <summary>Installs or updates the Zenlavo add-in of Outlook.</summary>
        public void InstallOutlookPlugin()
        {
            Task.Run(() => OutlookHelpers.CheckAndUpdatePlugin(true));
        }

        #endregion

        #region sign out, stop

        /// <summary>Signs the user out: stops the session, signs out in the core and shows the sign-in page.</summary>
        internal async void Logout(LogoutReason reason, LogoutMode mode)
        {
            Global.Log(false, "Signing out, reason: " + reason, WinguiErrorCodes.LogoutError, LogSeverity.Info);
            await ModelInitializer.DeinitializeAllModelsAsync();
            var ret = await Task.Run(() => Global.ExecuteLogout(mode));
            if (ret != null && ret.IsError)
                Global.Log(true, "Sign out failed in the core.", WinguiErrorCodes.LogoutError, LogSeverity.Error, ret);
            ModelInitializer.InitializeLoginModel(Global);
            WindowsSwitcher.Switch(new LoginWindow());
        }

        public override string ToString()
        {
            return "MainModel";
        }

        public void BeforeStopEverything()
        {
            TresorsModel?.BeforeStopEverything();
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

                if (SyncModel != null)
                {
                    if (TresorsModel != null)
                        SyncModel.TresorControllerChanged -= TresorsModel.UpdateViewModelInfo;
                    SyncModel.StopCleanDisposeSync(timeout);
                }

                RunOnGui(() => ContentSwitcher.UnloadContent(false, 0));
                TresorsModel?.Clean();
                if (TresorsModel != null)
                    stoppedInTime &= TresorsModel.DestroyAsync().Wait(timeout);
                if (EncryptedLinkManager != null)
                    stoppedInTime &= EncryptedLinkManager.DestroyAsync().Wait(timeout);
                if (RmsModel != null)
                    stoppedInTime &= RmsModel.DestroyAsync().Wait(timeout);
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
