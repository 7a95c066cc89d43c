/*
 * Opens the activity wall for a tresor, routes file and tresor links into the cloud browser,
 * accepts invitations, and reacts to ad hoc sync status, sync policy and DRM state. Two lookups
 * are shared throughout: mixedTresorDict maps runtime ids to list view models (tresors or
 * invitations), and CurrentUser.TresorHolder.TresorDict maps them to tresor models. Background
 * results reach the UI through RunOnGui at ApplicationIdle priority. After each sync status
 * change, one tresor view model is updated first and then the main window totals are rebuilt from
 * every tresor.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using SmartFormat;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using WinGuiV4.GuiModel.Login;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.Timed;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;

namespace WinGuiV4.GuiModel
{
    public partial class TresorsModel : DestroyableTaskGuard, ISelectedContentHost
    {
        /// <summary>
        /// The sync flag, mount path and member list are gathered before the model is built. The
        /// dialog is started but not awaited, so the model is initialized and starts loading while
        /// the dialog is open. The model is destroyed only after the dialog closes.
        /// </summary>
        internal async Task ShowActivitiesForTresor(string tresorName, IRuntimeId tresorId)
        {
            bool syncOn = false;
            // Entries that are not TresorViewModel, such as invitations, leave syncOn false.
            if (mixedTresorDict[tresorId] is TresorViewModel)
            {
                syncOn = (mixedTresorDict[tresorId] as TresorViewModel).IsSyncOn;
            }
            ActivityWallWindow activityWallWindow;
            TresorModel tresor = CurrentUser.TresorHolder.TresorDict[tresorId];
            // The mount path is queried only for a mounted tresor; an unmounted one passes null to
            // the model.
            string mountPathIfMounted = await tresor.IsMounted ? (await tresor.GetMountPath()) : null;
            List<GuiMemberData> memberlist = await tresor.GetFullUserList();

            // The callback lets the wall open an entry in the cloud browser by relative path. It
            // always passes FileType.Tresor and discards the returned task.
            var model = new ActivityWallModel(CurrentUser, HostModel.EncryptedLinkManager, tresorName, tresorId, syncOn,
               delegate (string relPath)
               {
                   OpenCloudBrowserAndSelectFileForTresor(tresorName, relPath, false, FileType.Tresor);
               }, HostModel.FileOpener, memberlist, mountPathIfMounted);

            activityWallWindow = new ActivityWallWindow()
            {
                DataContext = model.ActivityWallVM,
                HostWindow = Application.Current.MainWindow as IDialogHostWindow
            };
            // The view model gets the dialog window's dispatcher before loading starts, so updates
            // from loading are raised on that window's thread.
            model.ActivityWallVM.Dispatcher = new WpfEventDispatcher(activityWallWindow.Dispatcher);
            // For a non-TresorViewModel entry, the as cast yields null for both the event and
            // SelectedTresor.
            SelectionChanged?.Invoke(mixedTresorDict[tresorId] as TresorViewModel);
            TresorsVM.SelectedTresor = mixedTresorDict[tresorId] as TresorViewModel;
            // The task is kept rather than awaited here, so the initialization below runs while
            // the modal dialog is showing.
            var toAwait = (Application.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(activityWallWindow);

            await Task.Delay(300);
            await model.InitializeActivityWallThen();
            // Not awaited, so loading continues in the background while the method waits for the
            // dialog to close.
            model.StartLoadingActivitiesAsync();

            await toAwait;
            await model.DestroyAsync();
        }

        internal async Task<bool> HasTresorWithContainerId(string containerId)
        {
            // True exactly when the container id lookup returns a tresor.
            TresorModel tresor = await GetTresorWithContainerId(containerId);
            return tresor != null;
        }

        internal bool HasTresorWithTresorName(string tresorName)
        {
            // Null dictionary values count as no match through ?? false. The name comparison is
            // exact and case-sensitive.
            return CurrentUser.TresorHolder.TresorDict.Any(t => t.Value?.DisplayName.Equals(tresorName) ?? false);
        }

        /// <summary>
        /// async void, so callers cannot await completion or catch its exceptions. An unknown
        /// container id returns silently.
        /// </summary>
        internal async void OpenCloudBrowserAndSelectFileForTresorWithContainerID(string containerId, string relPathAndFileName)
        {
            TresorModel tresor = await GetTresorWithContainerId(containerId);
            if (tresor == null)
            {
                return;
            }
            // Always opens the entry as a plain file, with the third flag false and no share.
            await ShowFileActivityForTresorAndFile(tresor.Id, relPathAndFileName, false, false, FileType.File);
        }

        internal async Task OpenCloudBrowserAndSelectFileForTresor(string tresorName, string relPathAndFileName, bool openShare, FileType type)
        {
            // With no name match, FirstOrDefault returns a default pair whose Value is null, so
            // the type check below also rejects the not-found case.
            var tres = mixedTresorDict.FirstOrDefault(x => x.Value.Name.Equals(tresorName));
            if (!(tres.Value is TresorViewModel))
                return;

            await ShowFileActivityForTresorAndFile(tres.Key, relPathAndFileName, false, openShare, type);
        }

        internal async Task OpenCloudBrowserAndSelectFileForTresor(IRuntimeId tresorId, string relPathAndFileName, FileType type)
        {
            // A tresor-typed target opens the whole tresor in the cloud browser with no file
            // selection.
            if (type == FileType.Tresor)
            {
                await ShowCloudBrowserForTresor(tresorId, false, false, false);
                return;
            }

            // Entries are matched on the Id value rather than key identity, so a different
            // IRuntimeId instance with the same Id still finds its entry.
            var tres = mixedTresorDict.FirstOrDefault(x => x.Key.Id == tresorId.Id);
            if (!(tres.Value is TresorViewModel))
                return;

            await ShowFileActivityForTresorAndFile(tres.Key, relPathAndFileName, false, false, type);
        }

        internal void ShowFileActivitiesForFilePath(string fileFullPath)
        {
            string relPath;
            // Splits a local full path into the owning tresor id and the path relative to that
            // tresor.
            var IRuntimeId = CurrentUser.GetTresorIDFromLocalPath(fileFullPath, out relPath);
            if (IRuntimeId == null || IRuntimeId.IsInvalid)
            {
                return;
            }
            // The only caller here that passes true as the third argument. The task is not
            // awaited, so the method returns before the view opens.
            ShowFileActivityForTresorAndFile(IRuntimeId, relPath, true, false, FileType.File);
        }

        internal void AcceptTheInvitation(IRuntimeId tresorId)
        {
            // The pending tresor is captured for the result callback, which uses its name and
            // inviter.
            var pendingTresor = CurrentUser.GetPendingTresorFromId(tresorId);
            // The ContainsKey guards make repeated accepts of the same invitation add nothing
            // twice, avoiding a duplicate-key exception. Each id gets a null event slot and a
            // false accepted flag.
            if (!drmCreatedTresorEvents.ContainsKey(pendingTresor.UniqueId))
            {
                drmCreatedTresorEvents.Add(pendingTresor.UniqueId, null);
            }
            if (!acceptedInvitationList.ContainsKey(pendingTresor.UniqueId))
            {
                acceptedInvitationList.Add(pendingTresor.UniqueId, false);
            }

            // The busy flag is set only for invitation entries and is cleared again only on
            // failure.
            if (mixedTresorDict[tresorId] is InvitationTresorViewModel)
            {
                (mixedTresorDict[tresorId] as InvitationTresorViewModel).IsBusy = true;
            }

            AsyncExtension.CallALongRunningProcess(() =>
            {
                // Acceptance is passed an empty SecureString.
                return CurrentUser.ExecuteAcceptInvitation(tresorId, new SecureString());
            }, ret=>
            {
                // On success the busy flag stays set. The callback shows a toast, starts entity
                // generation, refreshes the pending count and returns.
                if (!ret.IsError)
                {
                    ToastManager.Instance.ShowToastNotification(Smart.Format(Properties.Resources.Toast_TresorInvitationAccept, pendingTresor.TresorName), MessageBoxIconTypes.Success);
                    // Started on a separate task without waiting, so the callback does not block
                    // on entity generation.
                    new Task(()=>
                    {
                        CurrentUser.ExecuteGenerateMissingEntities();
                    }).Start();
                    CurrentUser.UpdatePendingCount();

                    return;
                }

                // Clearing busy on failure lets the user try to accept again.
                if (mixedTresorDict[tresorId] is InvitationTresorViewModel)
                {
                    (mixedTresorDict[tresorId] as InvitationTresorViewModel).IsBusy = false;
                }

                RunOnGui(async () =>
                {
                    // Three error codes get specific dialogs and any other code gets the generic
                    // failure dialog. Every branch logs the error string with
                    // AcceptTresorInvitationError.
                    var retCode = ret.ErrorString.ToGarrimexErrorCode();
                    if (retCode == GarrimexErrorCode.TresorLimitReached)
                    {
                        // hit is true when the user chooses Upgrade rather than Later.
                        var hit = await MessageBoxShows.ShowSomeQuestionDialogAsync(Properties.Resources.Invitation_AcceptFailed_TresorLimit, Properties.Resources.MessageBox_Upgrade, Properties.Resources.MessageBox_Later, MessageBoxIconTypes.Error, "", false);
                        if (hit)
                        {
                            CommonUtils.NavigateToUpgradeSite(CurrentUser.Global, UpgradeMetricsType.UpgradeMetrics_TresorLimit);
                        }
                        CurrentUser.Global.Log(true, "Failed to accept invitation, tresor limit reached. " + ret.ErrorString, WinguiErrorCodes.AcceptTresorInvitationError, LogSeverity.ERROR, ret);
                    }
                    else if (retCode == GarrimexErrorCode.InvitationExpired)
                    {
                        // An empty inviter name falls back to the message that names no inviter.
                        if (string.IsNullOrEmpty(pendingTresor.InviterName))
                        {
                            MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.Members_Notification_ExpiredFromInviter, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, "");
                        }
                        else
                        {
                            MessageBoxShows.ShowUnknownErrorDialog(Smart.Format(Properties.Resources.InvitationNotification_ExpiredReqNew, pendingTresor.InviterName), Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, "");
                        }
                        CurrentUser.Global.Log(true, "Failed to accept invitation, invitation expired! " + ret.ErrorString, WinguiErrorCodes.AcceptTresorInvitationError, LogSeverity.ERROR, ret);
                    }
                    else if (retCode == GarrimexErrorCode.TresorStorageLimitReached)
                    {
                        // The detail text shows the account's maximum storage, formatted in MB.
                        var hit = await MessageBoxShows.ShowSomeQuestionDialogAsync(Properties.Resources.FeatureLimit_Storage, Properties.Resources.MessageBox_Upgrade, Properties.Resources.MessageBox_Later, MessageBoxIconTypes.Error, Smart.Format(Properties.Resources.Invitation_AcceptFailed_StorageLimit, CommonUtils.FormatBytes(CurrentUser.Global.CloudInfo.MaximumStorageBytes, "MB", true)), false);
                        if (hit)
                        {
                            // Uses the same upgrade metric as the tresor limit branch.
                            CommonUtils.NavigateToUpgradeSite(CurrentUser.Global, UpgradeMetricsType.UpgradeMetrics_TresorLimit);
                        }
                        CurrentUser.Global.Log(true, "Failed to accept invitation, storage limit would be reached. " + ret.ErrorString, WinguiErrorCodes.AcceptTresorInvitationError, LogSeverity.ERROR, ret);
                    }
                    else
                    {
                        MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.Invitation_AcceptFailed, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, "");
                        CurrentUser.Global.Log(true, "Failed to accept invitation, reason: " + ret.ErrorString, WinguiErrorCodes.AcceptTresorInvitationError, LogSeverity.ERROR, ret);
                    }
                    return;
                }, DispatcherPriority.ApplicationIdle);
            }, null);
        }

        internal void Updo_SyncStatusChanged(IRuntimeId tresorID, AdhocSyncStatusViewModel adhocState)
        {
            // Everything runs on the GUI thread at ApplicationIdle priority, so the view model
            // updates and totals are applied together.
            RunOnGui(() =>
            {
                CommonTresorViewModel tresor = TresorsVM.GetTresorById(tresorID);
                if (tresor is TresorViewModel)
                {
                    TresorViewModel tresorVM = tresor as TresorViewModel;
                    tresorVM.AddOrUpdateAdhocStatus(adhocState);
                    tresorVM.AdhocSyncHappening = adhocState.Downloading || adhocState.Uploading;
                    tresorVM.AdhocSyncUpHappening = adhocState.Uploading;
                    tresorVM.AdhocSyncDownHappening = adhocState.Downloading;

                    // The download check runs after the upload check, so Download wins when both
                    // are active. Uploading=true with Downloading=true gives Download;
                    // Uploading=true alone gives Upload; neither gives Default.
                    if (tresorVM.AdhocSyncUpHappening)
                    {
                        tresorVM.IconType = TresorIconTypes.Upload;
                    }
                    if (tresorVM.AdhocSyncDownHappening)
                    {
                        tresorVM.IconType = TresorIconTypes.Download;
                    }

                    if (!tresorVM.AdhocSyncHappening)
                    {
                        tresorVM.IconType = TresorIconTypes.Default;
                    }
                }
                // Totals are rebuilt even when the id did not resolve to a TresorViewModel.
                updateAdhocInfos();

                HostModel.RaiseSyncStateChanged();

                HostModel.MainWindowVM.StatusBarText = "";
            }, DispatcherPriority.ApplicationIdle);
        }

        internal bool IsDrmTresorPresent()
        {
            // A null dictionary yields false through ?? false.
            return mixedTresorDict?.Any(x => x.Value is TresorViewModel && (x.Value as TresorViewModel).IsRmsEnabled) ?? false;
        }

        /// <summary>
        /// Sums files plus directories per direction across every TresorViewModel with a status,
        /// and collects their file items. Example: tresor A downloading 2 files and 1 directory,
        /// and tresor B uploading 3 files, gives down=3 and up=3.
        /// </summary>
        private void updateAdhocInfos()
        {
            int down = 0;
            int up = 0;
            List<SyncingFile> uploadFiles = new List<SyncingFile>();
            List<SyncingFile> downloadFiles = new List<SyncingFile>();

            MainWindowViewModel main = HostModel.MainWindowVM;
            foreach (var item in TresorsVM.TresorList)
            {
                if (item is TresorViewModel)
                {
                    var stat = (item as TresorViewModel).AdhocSyncStatus;
                    if (stat != null)
                    {
                        down += stat.DownloadingFiles + stat.DownloadingDirectories;
                        up += stat.UploadingFiles + stat.UploadingDirectories;

                        if (stat.UploadingFileItems != null)
                            uploadFiles.AddRange(stat.UploadingFileItems);
                        if (stat.DownloadingFileItems != null)
                            downloadFiles.AddRange(stat.DownloadingFileItems);

                    }
                }
            }
            main.OverallSyncInfo.AdhocDownloadingEntries = down;
            main.OverallSyncInfo.AdhocUploadingEntries = up;
            // Existing collections are cleared and refilled rather than replaced, so bound views
            // keep the same instance. A missing collection is created once.
            if (main.OverallSyncInfo.AdhocDownloadingFileList != null)
            {
                main.OverallSyncInfo.AdhocDownloadingFileList.Clear();
            }
            else
            {
                main.OverallSyncInfo.AdhocDownloadingFileList = new ObservableCollection<SyncingFile>();
            }
            if (main.OverallSyncInfo.AdhocUploadingFileList != null)
            {
                main.OverallSyncInfo.AdhocUploadingFileList.Clear();
            }
            else
            {
                main.OverallSyncInfo.AdhocUploadingFileList = new ObservableCollection<SyncingFile>();
            }

            main.OverallSyncInfo.AdhocDownloadingFileList.AddRange(downloadFiles);
            main.OverallSyncInfo.AdhocUploadingFileList.AddRange(uploadFiles);
            // True if any tresor has at least one entry moving in either direction.
            main.AdhocSyncInProgress = (down > 0 || up > 0);
        }

        internal void CurrentUser_SyncPolicyChangedTo(bool trueIfCanSync)
        {
            // The lock serializes policy changes against each other. On a block, the unmount task
            // is queued and a one-time warning is shown. On an allow, the warning flag is reset.
            // In both cases every tresor view model's block flag is set.
            lock (syncPolicyLock)
            {
                if (!trueIfCanSync)
                {
                    var task = new TimedLongAction(async () =>
                    {
                        // The ran flag makes the unmount body take effect once, even if the timed
                        // action invokes it again.
                        if (ran)
                        {
                            return;
                        }
                        // ToArray takes a snapshot, so changes to the dictionary across the awaits
                        // do not disturb the loop.
                        foreach (var tresorEntry in CurrentUser.TresorHolder.TresorDict.ToArray())
                        {
                            if (null != tresorEntry.Value && await tresorEntry.Value.IsMounted)
                            {
                                try
                                {
                                    var ret = DisconnectTresorLong(tresorEntry.Key, false);
                                    if (ret.IsError)
                                    {
                                        CurrentUser.Global.Log(true, "Failed to policy - unmount tresor! " + ret, WinguiErrorCodes.LocalError, LogSeverity.ERROR, null);
                                    }
                                    // TurningSyncOnOff is cleared after each attempt whether or
                                    // not the disconnect reported an error.
                                    if (mixedTresorDict[tresorEntry.Key] is TresorViewModel)
                                    {
                                        (mixedTresorDict[tresorEntry.Key] as TresorViewModel).TurningSyncOnOff = false;
                                    }
                                }
                                catch (IGarrimexError e)
                                {
                                    CurrentUser.Global.Log(true, "Failed to policy - unmount tresor! " + e.ErrorString, WinguiErrorCodes.LocalError, LogSeverity.ERROR, e);
                                }
                                catch (Exception e)
                                {
                                    CurrentUser.Global.Log(true, "Failed to policy - unmount tresor!", e, WinguiErrorCodes.LocalError, LogSeverity.ERROR);
                                }
                            }
                        }
                        // The handler is detached from the old sync model before that model is
                        // stopped with a ten-minute limit and replaced by a fresh
                        // SynchronizeModel.
                        HostModel.SyncModel.TresorControllerChanged -= UpdateViewModelInfo;
                        HostModel.SyncModel.StopCleanDisposeSync(TimeSpan.FromMinutes(10));
                        HostModel.SyncModel = new SynchronizeModel(CurrentUser);
                        ran = true;
                    }, 10 * 60 * 1000, "UnmountEverythingTask_uniquename", true, true);
                    // The warning is considered only when AddCustomUserTask accepts the task, the
                    // warning has not been shown before, and the session did not start from
                    // registration.
                    if (CurrentUser.AddCustomUserTask(task))
                    {
                        if (!CurrentUser.UserSpecificData.SyncPolicyOffWarningShown && !HostModel.FromRegistration)
                        {
                            RunOnGui(() =>
                            {
                                // The main window is brought forward so the dialog is seen.
                                App.Current.MainWindow.ShowWindow();
                                App.Current.MainWindow.Activate();

                                // Basic subscriptions get the cannot-sync text; other
                                // subscriptions get the tresors-unmounted text.
                                if (CurrentUser.Global.CloudInfo.GetSubscription() == SubscriptionType.Basic)
                                {
                                    MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.SyncPolicy_CannotSyncBasicHeader, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false,
                                Properties.Resources.SyncPolicy_CannotSyncBasicBody);
                                }
                                else
                                {
                                    MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.SyncPolicy_TresorsUnmountedHeader, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false,
                                Properties.Resources.SyncPolicy_TresorsUnmountedBody);
                                }
                            }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                            // Marked as shown as soon as the dialog is queued, before it actually
                            // appears.
                            CurrentUser.UserSpecificData.SyncPolicyOffWarningShown = true;
                        }
                    }
                }
                else
                {
                    // Resetting the flag lets the warning appear again the next time the policy
                    // blocks sync.
                    CurrentUser.UserSpecificData.SyncPolicyOffWarningShown = false;
                }
                foreach (var t in mixedTresorDict)
                {
                    if (t.Value is TresorViewModel)
                    {
                        (t.Value as TresorViewModel).SyncPolicyBlocksSync = !trueIfCanSync;
                    }
                }
            }
        }

        internal void CheckDrmState()
        {
            // Runs only until the check succeeds once. If no tresor is in any of the three RMS
            // states, or the user is not a DRM user, nothing is marked and the check repeats on
            // the next call. When both hold, DrmTurnedOffByUser is cleared and the check is marked
            // done.
            if (!CurrentUser.UserSpecificData.DrmStateAlreadyChecked)
            {
                if (mixedTresorDict.Any(x => x.Value is TresorViewModel && ((x.Value as TresorViewModel).IsRmsEnabled || (x.Value as TresorViewModel).IsRmsEnabledButBroken || (x.Value as TresorViewModel).IsRmsEnabledButSettingPermission)) && HostModel.IsDrmUser)
                {
                    CurrentUser.UserSpecificData.DrmTurnedOffByUser = false;
                    CurrentUser.UserSpecificData.DrmStateAlreadyChecked = true;
                }
            }
        }
    }
}
