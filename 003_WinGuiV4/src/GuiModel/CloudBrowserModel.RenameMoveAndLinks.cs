using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using SmartFormat;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The members of CloudBrowserModel that its parts call and no part holds (a lost part).
    /// </summary>
    internal partial class CloudBrowserModel
    {
        #region ISelectedContentHost
        public event Action<ISelectedContentOperator> SelectionChanged;

        public ISelectedContentOperator GetSelectedContent()
        {
            return CloudBrowserVM.MySelectedItem;
        }
        #endregion

        #region events of the tresor, its list entry and its synced folder
        private void hostVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsSyncOn" && e.PropertyName != "Path")
                return;
            IsSyncOnForThisTresor = HostTresorViewModel.IsSyncOn;
            DoTaskAsync(async () =>
            {
                await configMountedInfo(CurrentUser, TresorId, true);
                RunOnGui(() =>
                {
                    CloudBrowserVM.IsSyncedLocally = IsMounted && IsSyncOnForThisTresor;
                    CloudBrowserVM.MountPath = MountedPath;
                });
            });
        }

        private void SyncHandler_FileSystemWatcherEventFired(string relPath)
        {
            refreshIfInActualDirectory(relPath);
        }

        private void Tresor_FileSyncFinished(string relPath)
        {
            refreshIfInActualDirectory(relPath);
        }

        private void refreshIfInActualDirectory(string relPath)
        {
            if (!isAlive || actualBrowsingItem == null || relPath == null)
                return;
            var dir = Path.GetDirectoryName(relPath.Replace('/', '\\')) ?? "";
            if (CommonUtils.RelPathEquals(dir, actualBrowsingItem.Item.NameAndRelPath))
                DoTaskAsync(() => refreshIfAlive());
        }
        #endregion

        #region selection
        private void requestFileAttributes(FsEntryViewModel entry)
        {
            attributesTokenSource.Cancel();
            attributesTokenSource = new CancellationTokenSource();
            var token = attributesTokenSource.Token;
            var file = entry as FsFileViewModel;
            if (file == null || file.IsPlaceholder || file.HasLoadedFileInfo)
                return;
            DoTaskAsync(() =>
            {
                if (!token.IsCancellationRequested)
                    cacheAndLoadThumbnailAndAll(file.RelPath);
            });
        }

        private void loadFileInfo(FsFileViewModel file)
        {
            if (file == null || file.IsPlaceholder)
                return;
            DoTaskAsync(() => cacheAndLoadThumbnailAndAll(file.RelPath));
        }

        private bool isNameUsedInCurrentDirectory(string name)
        {
            var children = actualBrowsingItem?.Children;
            return children != null && children.Any(x => string.Equals(x.Item.Name, name, StringComparison.OrdinalIgnoreCase));
        }
        #endregion

        #region open
        private void openAndSelect(FsEntryViewModel entry)
        {
            if (entry == null || !IsMounted || string.IsNullOrEmpty(MountedPath))
                return;
            var localPath = Path.Combine(MountedPath, entry.RelPath.Replace('/', '\\'));
            if (File.Exists(localPath) || Directory.Exists(localPath))
                CommonUtils.OpenExplorerAndSelectFile(localPath);
            else
                MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.CloudBrowser_OpenNonExistentFolder, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
        }
        #endregion

        #region upload, download, create, rename, move, copy
        private Task uploadTheDropped(string[] fullPaths, CloudModelItemData target = null)
        {
            return AddFilesAndFoldersWithFeedBackAsync(target ?? actualBrowsingItem.Item, fullPaths);
        }

        /// <summary>
        /// After an upload: the browsed directory shows what the cloud holds now
        /// </summary>
        private void GetUi()
        {
            refreshIfAlive();
        }

        private void downloadFolder(FsDirectoryViewModel dirVm)
        {
            DownloadFolderDrm(dirVm);
        }

        private void createFolder()
        {
            AddNewFolderAsync();
        }

        private void renameFile(FsFileViewModel file, string oldName, string newName)
        {
            if (file == null || string.IsNullOrEmpty(newName) || string.Equals(oldName, newName, StringComparison.Ordinal))
                return;
            if (!checkFolderName(newName))
            {
                file.ResetGuiName();
                return;
            }
            if (isNameUsedInCurrentDirectory(newName))
            {
                file.ResetGuiName();
                MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.CloudBrowser_ErrorPanel_FileOrDirectoryAlreadyExists, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                return;
            }
            DoTaskAsync(() =>
            {
                var err = UploaderDownloader.CloudOperations.RenameFile(file.RelPath, newName);
                if (err.IsError)
                {
                    CurrentUser.Global.Log(true, "Failed to rename " + file.RelPath + " to " + newName + ": " + err.ErrorString, WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, err);
                    RunOnGui(() =>
                    {
                        file.ResetGuiName();
                        MessageBoxShows.ShowUnknownErrorDialog(Smart.Format(Properties.Resources.MoveCopy_FailedToMoveCopy, oldName, err.ErrorString), Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                    });
                }
            }, () => refreshCurrentDirectory(true));
        }

        private void moveItems(FsEntryViewModel[] items)
        {
            moveCopyItems(items, MoveCopyOperation.Move);
        }

        private void copyItems(FsEntryViewModel[] items)
        {
            moveCopyItems(items, MoveCopyOperation.Copy);
        }

        /// <summary>
        /// The target picker moves or copies the items into the folder chosen; the folder shown is read again after it
        /// </summary>
        private async void moveCopyItems(FsEntryViewModel[] items, MoveCopyOperation operation)
        {
            await MoveCopySelectModel.ShowAsync(CurrentUser, tresor, CloudBrowserVM.TresorName, items.Select(x => x.RelPath).ToArray(), operation);
            DoTaskAsync(() => refreshCurrentDirectory(true));
        }

        private void removeDrmFromFile(FsFileViewModel file)
        {
            DrmRemover(file);
        }
        #endregion

        #region links
        /// <summary>
        /// Reads the links of the tresor: by id, and by the relative path of the linked folder
        /// </summary>
        private async Task refreshFormattedLinks()
        {
            IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>> newLinks;
            try
            {
                newLinks = await tresor.GetLiveLinks();
            }
            catch (IGarrimexError e)
            {
                CurrentUser.Global.Log(true, "Failed to get the links of the tresor: " + e.ErrorString, WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, e);
                newLinks = new Dictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>>();
            }
            var newFormatted = new Dictionary<string, Tuple<IRuntimeId, ALiveLinkData>>();
            foreach (var link in newLinks)
            {
                var data = link.Value.ReadLockAction(rl => rl.Data);
                if (data != null && data.RelPath != null && !newFormatted.ContainsKey(data.RelPath))
                    newFormatted.Add(data.RelPath, new Tuple<IRuntimeId, ALiveLinkData>(link.Key, data));
            }
            links = newLinks;
            formattedLinks = newFormatted;
        }

        private async void createLiveLinkShareForFolder(string folderRelPath)
        {
            var sm = new ShareModel(CurrentUser, TresorId, EncryptedLinkManager, Path.GetFileName(folderRelPath), await tresor.IsRmsTresor,
                CurrentUser.UserHandler.GetEmail(), true, false, CloudBrowserVM.TresorName, null, null);
            var sw = new ShareWindow
            {
                HostWindow = App.Current.MainWindow as IDialogHostWindow,
                DataContext = sm.ShareVM
            };
            sm.ShareVM.Dispatcher = new WpfEventDispatcher(sw.Dispatcher);
            sm.ShareVM.CreateLiveLinksVM.RelPath = folderRelPath;
            sm.ShareVM.CloseDialog = sw.CloseTheDialog;
            sm.ShareVM.CurrentShareState = ShareState.CreateLiveLink;
            var shown = (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(sw);
            await sm.PrepareLink();
            await shown;
            await sm.DestroyAsync();
            await refreshLinksOfActualDirectory();
        }

        private async void editLinkForEntry(FsEntryViewModel entry)
        {
            if (entry == null || !entry.HasLink)
                return;
            EditFailReason result = await ShareModel.CanEditLiveLinkWithWarningWindow(tresor,
                entry.LinkCreatorFirstName + " " + entry.LinkCreatorLastName, entry.LinkCreatorEmail, CurrentUser);
            switch (result)
            {
                case EditFailReason.NoReason:
                    break;
                case EditFailReason.Permission:
                    MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.LL_NoPerrmissionToEdit, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                    return;
                case EditFailReason.Subscription:
                    MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.LL_EditLinkPlanForbidden, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                    return;
                case EditFailReason.Policy:
                    MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.LL_DisabledByPolicy, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                    return;
                default:
                    return;
            }
            ALiveLinkData lld;
            using (var res = await tresor.GetLiveLink(entry.LinkId))
            {
                lld = await res.ReadLockActionAsync(rl => rl.Data);
            }
            var sm = new ShareModel(CurrentUser, TresorId, EncryptedLinkManager, entry.Name, await tresor.IsRmsTresor,
                CurrentUser.UserHandler.GetEmail(), true, false, CloudBrowserVM.TresorName, entry.LinkId, lld);
            var sw = new ShareWindow
            {
                HostWindow = App.Current.MainWindow as IDialogHostWindow,
                DataContext = sm.ShareVM
            };
            sm.ShareVM.Dispatcher = new WpfEventDispatcher(sw.Dispatcher);
            sm.ShareVM.CreateLiveLinksVM.RelPath = entry.RelPath;
            sm.ShareVM.CreateLiveLinksVM.PreparedLinkUrl = entry.LinkUrl;
            sm.ShareVM.CurrentShareState = ShareState.EditLiveLink;
            await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(sw);
            await sm.DestroyAsync();
            await refreshLinksOfActualDirectory();
        }

        private async void revokeLinkForEntry(FsEntryViewModel entry)
        {
            if (entry == null || !entry.HasLink)
                return;
            var creator = !string.IsNullOrEmpty(entry.LinkCreatorFirstName) ? entry.LinkCreatorFirstName + " " + entry.LinkCreatorLastName : entry.LinkCreatorEmail;
            var warningPos = "";
            RevokeFailReason warningResult = await ShareModel.CanRevokeLiveLinkWithWarningWindow(tresor, creator, entry.LinkCreatorEmail, CurrentUser);
            if (warningResult == RevokeFailReason.OtherUserWarning)
                warningPos = Smart.Format(Properties.Resources.LL_RevokeWarningForOtherUsers, creator, entry.LinkCreatorEmail) + " ";

            bool result = await MessageBoxShows.ShowSomeQuestionDialogAsync(Properties.Resources.LL_Revoke_Header,
                Properties.Resources.ELC_Link_Revoke, Properties.Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning,
                warningPos + Smart.Format(Properties.Resources.ELC_RevokeConfirmForEL, entry.Name));
            if (!result)
                return;
            UserSessionLogger.Instance.LogLinkMetricAlways(ExtendedMetricsType.ExtendedMetrics_v5_SSLL_Revoke_Sure, entry is FsFileViewModel ? LinkMetricType.file : LinkMetricType.folder);
            var linkId = entry.LinkId;
            var res = await DoTaskAsync(() => tresor.RemoveLiveLink(GlobalCanRunProvider, linkId));
            if (res.IsError)
            {
                CurrentUser.Global.Log(true, "Failed to revoke share!", WinguiErrorCodes.FileShareError, LogSeverity.Error, res);
                MessageBoxShows.ShowUnknownErrorDialog(res.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.Garrimex_Error_Network_Error
                    ? Properties.Resources.ELC_FailedToRevokeNetwork : Properties.Resources.ELC_FailedToRevoke,
                    Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                return;
            }
            ToastManager.Instance.ShowToastNotification(Properties.Resources.Toast_LinkRevoke, MessageBoxIconTypes.Success);
            await refreshLinksOfActualDirectory();
        }

        private async Task refreshLinksOfActualDirectory()
        {
            await refreshFormattedLinks();
            foreach (var dir in CloudBrowserVM.ActualFsEntries.OfType<FsDirectoryViewModel>().ToList())
                fillFolderWithLinkInfo(dir);
        }
        #endregion
    }
}
