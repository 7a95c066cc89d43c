using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The tresor part of the main model: the tresor list (TresorsModel) and the models it opens screens with
    /// (DRM, encrypted links, file opener, uploads), and the Explorer and tray requests about tresors.
    /// </summary>
    public partial class MainModel
    {
        public TresorsModel TresorsModel { get; private set; }
        internal RmsModel RmsModel { get; private set; }
        internal EncryptedLinkManager EncryptedLinkManager { get; private set; }
        internal FileOpener FileOpener { get; private set; }

        /// <summary>The uploads and downloads of the cloud browsers, per tresor (set where a store is made).</summary>
        public IUpDownStore UpDownloadStore { get; set; }

        partial void initTresorCommands()
        {
            MainWindowVM.DropFile = new DelegateCommand(dropFile);
        }

        partial void startTresors()
        {
            RmsModel = new RmsModel(CurrentUser, MainWindowVM.Dispatcher);
            EncryptedLinkManager = new EncryptedLinkManager(CurrentUser, MainWindowVM.Dispatcher);
            UpDownloadStore = new UploaderDownloaderHub();
            FileOpener = new FileOpener(CurrentUser, SyncModel, UpDownloadStore);
            TresorsModel = new TresorsModel(this, CurrentUser, MainWindowVM.TresorsVM);
            tresorsLoading = null;
            SyncModel.TresorControllerChanged += TresorsModel.UpdateViewModelInfo;
            RmsModel.DrmInitStateChanged += drmInitStateChanged;
            startContent();
        }

        /// <summary>DRM got ready (or broke): the list's DRM tresors follow, on the GUI thread.</summary>
        private void drmInitStateChanged(bool inited)
        {
            RunOnGui(() => TresorsModel?.UpdateTresorButtonsAsync(inited));
        }

        /// <summary>The reading of the tresor list that the recents wait for (null until the session's first one starts).</summary>
        private Task tresorsLoading;

        partial void loadTresors()
        {
            tresorsLoading = TresorsModel.UpdateTresors();
            tresorsLoading.ContinueWith(t => RecentsModel?.Refresh());
        }

        /// <summary>A copied tresor link (zenlavo://tresor/...): its place opens once the tresor list is read (at start it is still being read).</summary>
        internal async void OpenTresorLink(string containerId, string relPath)
        {
            if (tresorsLoading != null)
                await tresorsLoading;
            await TresorsModel.OpenZenlavoPathWithContainerId(containerId, relPath);
        }

        partial void beforeStopTresors()
        {
            TresorsModel?.BeforeStopEverything();
        }

        partial void stopTresorSync()
        {
            if (SyncModel != null && TresorsModel != null)
                SyncModel.TresorControllerChanged -= TresorsModel.UpdateViewModelInfo;
        }

        partial void stopTresors(TimeSpan timeout, ref bool stoppedInTime)
        {
            if (RmsModel != null)
                RmsModel.DrmInitStateChanged -= drmInitStateChanged;
            TresorsModel?.Clean();
            UpDownloadStore?.DisposeAllUploaderDownloaders(this);
            if (TresorsModel != null)
                stoppedInTime &= TresorsModel.DestroyAsync().Wait(timeout);
            if (EncryptedLinkManager != null)
                stoppedInTime &= EncryptedLinkManager.DestroyAsync().Wait(timeout);
            if (RmsModel != null)
                stoppedInTime &= RmsModel.DestroyAsync().Wait(timeout);
        }

        public bool IsSyncOn(IRuntimeId tresorId)
        {
            return MainWindowVM.TresorsVM.GetTresorById(tresorId) is TresorViewModel tvm && tvm.IsSyncOn;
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
                await Task.Run(() => EncryptedLinkManager.ShareFileOutOfTresorWithWindow(path));
        }

        #endregion
    }
}
