/*
 * Drives the dialog that creates a new tresor, either from a typed name or from an existing
 * folder, and can open sharing right after. The constructor builds the view model, handing it
 * isMountedPath to classify a chosen folder, and wires the create command, which picks a name and
 * path and calls createTresorAsync. That method checks network paths and the tresor limit, runs
 * the creation as a long-running call, mounts the folder, maps error codes to dialogs and then
 * calls afterCreation. afterCreation closes the dialog, shows a toast and opens either the cloud
 * browser or the share window. GUI work goes through the view model's dispatcher via RunOnGui and
 * RunOnGuiBlock.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using SmartFormat;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;

namespace WinGuiV4.GuiModel
{
    public class NewNewTresorModel : WinGuiV4.ZenlavoModel.DestroyableTaskGuard
    {

        public NewNewTresorViewModel NewNewTresorVM { get; set; }
        /// <summary>
        /// Read in isMountedPath to find sync controllers that are not paused and whose local paths
        /// overlap a chosen folder.
        /// </summary>
        private readonly SynchronizeModel SyncModel;

        /// <summary>
        /// Called with the new tresor's id and the folder path for folder-based creation with a
        /// non-null id; it runs before the error code is inspected.
        /// </summary>
        private readonly Action<IRuntimeId, string> mountAction;
        /// <summary>
        /// Receives the new tresor's unique id once an RMS-enabled tresor's entry appears in the
        /// tresor dictionary, or after the wait gives up.
        /// </summary>
        private readonly Action<string> setRmsHint;
        /// <summary>
        /// Invoked with false when creation fails with E_METRICS_LIMIT, after the dialog has been
        /// closed.
        /// </summary>
        private readonly Func<bool, Task<bool>> checkMaximumTresors;
        /// <summary>
        /// Called from afterCreation with (id, true, false, false), and only for name-based
        /// tresors, because folder-based ones pass mountHinted as true.
        /// </summary>
        private readonly Func<IRuntimeId, bool, bool, bool, Task<bool>> showCloudBrowserForTresor;
        private WinGuiV4.ZenlavoModel.UserSpecificObjects CurrentUser { get; set; }
        /// <summary>
        /// Passed on to the ShareModel built when the user chose create-and-share.
        /// </summary>
        private IEncryptedLinkManager linkMgr;
        public NewNewTresorModel(WinGuiV4.ZenlavoModel.UserSpecificObjects currentUser, SynchronizeModel syncModel, Action<IRuntimeId, string> mountAct, 
            Action<string> setRmsHnt, Func<bool, Task<bool>> checkMaxTresors, Func<IRuntimeId, bool, bool, bool, Task<bool>> showCBforTresor,
            bool isRmsUser, bool isRmsSubscription, bool isRmsSettingOn, IEncryptedLinkManager mgr)
            : base(false)
        {
            linkMgr = mgr;
            CurrentUser = currentUser;
            SyncModel = syncModel;
            setRmsHint = setRmsHnt;
            mountAction = mountAct;
            checkMaximumTresors = checkMaxTresors;
            showCloudBrowserForTresor = showCBforTresor;
            // isMountedPath is handed to the view model as a delegate so it can classify folders;
            // the user's sync and public-share policy restrictions are read once here.
            NewNewTresorVM = new NewNewTresorViewModel(isRmsUser, isRmsSubscription, isRmsSettingOn, isMountedPath,
                CommonUtils.FixPath(ContextEnvironment.DefaultTresorPath), CurrentUser.PolicyRestrictions[PolicyRestrictionType.Sync], CurrentUser.PolicyRestrictions[PolicyRestrictionType.SharePublic]);

            // The command awaits createTresorAsync for the chosen mode; that method's success
            // callback then runs afterCreation.
            NewNewTresorVM.CreateTresorCommand = new AsyncDelegateCommand(async arg =>
            {
                // A boxed true argument means create-and-share; null or any non-bool argument
                // means plain create.
                var needsShare = (arg is bool) && (bool) arg;
                if (needsShare)
                {
                    NewNewTresorVM.CreatingAndSharingTresor = true;
                } else
                {
                    NewNewTresorVM.CreatingTresor = true;
                }
                // There are three modes: a typed name (no folder, no mount), a browsed folder, or
                // a fixed initial folder. The folder modes take the last path segment as the
                // tresor name and ask for a mount. For example, C:\Data\Projects yields the name
                // Projects.
                if (NewNewTresorVM.IsTresorNameModify)
                {
                    // An empty name stops here with an error dialog and clears both busy flags, so
                    // the view model no longer reports a creation in progress.
                    if (string.IsNullOrEmpty(NewNewTresorVM.TresorName))
                    {
                        MessageBoxShows.ShowUnknownErrorDialog(
                            WinGuiV4.Properties.Resources.NewTresor_EmptyTresorName,
                            WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false, "");
                        NewNewTresorVM.CreatingTresor = false;
                        NewNewTresorVM.CreatingAndSharingTresor = false;
                        return;
                    }
                    await createTresorAsync(NewNewTresorVM.TresorName, NewNewTresorVM.IsDrmTurnedOnForThisTresor,
                        false, null, tresorId => { afterCreation(needsShare, tresorId, false); });
                }
                else if (NewNewTresorVM.IsBrowsable)
                {
                    await createTresorAsync(Path.GetFileName(NewNewTresorVM.FolderPath), NewNewTresorVM.IsDrmTurnedOnForThisTresor,
                        true, NewNewTresorVM.FolderPath, 
                        tresorId => { afterCreation(needsShare, tresorId, true); });
                }
                else if (NewNewTresorVM.IsFolderPathLocked)
                {
                    await createTresorAsync(Path.GetFileName(NewNewTresorVM.InitialFolderPath), NewNewTresorVM.IsDrmTurnedOnForThisTresor,
                        true, NewNewTresorVM.InitialFolderPath, 
                        tresorId => { afterCreation(needsShare, tresorId, true); });
                }

            });

        }

        /// <summary>
        /// Only a Basic subscription sees the question, and choosing Upgrade opens the upgrade site
        /// tagged with the member-permission metric. Any other subscription returns without a
        /// dialog.
        /// </summary>
        private async Task upgradeWnd()
        {
            if (CurrentUser.Global.CloudInfo.GetSubscription() == SubscriptionType.Basic)
            {
                bool haveToUpgrade =
                    await MessageBoxShows.ShowSomeQuestionDialogAsync(
                        Properties.Resources.Members_InviteImpossible,
                        WinGuiV4.Properties.Resources.MessageBox_Upgrade,
                        WinGuiV4.Properties.Resources.MessageBox_Later, MessageBoxIconTypes.Error, "",
                        false);
                if (haveToUpgrade)
                {
                    CommonUtils.NavigateToUpgradeSite(CurrentUser.Global, UpgradeMetricsType.UpgradeMetrics_MemberPermissionLimit);
                }
            }
        }

        /// <summary>
        /// Queued on the GUI dispatcher at idle priority. If no dispatcher is set, RunOnGui drops
        /// it, and the dialog is neither closed nor followed by a toast.
        /// </summary>
        private void afterCreation(bool needsShare, IRuntimeId tresorId, bool mountHinted)
        {
            RunOnGui(
                async () =>
                {
                    NewNewTresorVM.CreatingTresor = false;
                    NewNewTresorVM.CloseDialog(true);
                    ToastManager.Instance.ShowToastNotification(
                        Smart.Format(Properties.Resources.Toast_TresorCreated,
                            NewNewTresorVM.TresorName), MessageBoxIconTypes.Success);
                    // Folder-based tresors were already handed to mountAction, so the cloud
                    // browser opens only for name-based ones.
                    if (!mountHinted)
                    {
                        showCloudBrowserForTresor(tresorId, true, false, false);
                    }
                    if (needsShare)
                    {
                        // Sharing needs the tresor entry so the share title can come from its
                        // display name.
                        var tres = CurrentUser.TresorHolder.TresorDict[tresorId];

                        var subType = CurrentUser.Global.CloudInfo.GetSubscription();
                        var mals = new System.Collections.Generic.List<CompletingUserViewModel>();
                        // Failures while reading contacts are swallowed, so the share window still
                        // opens.
                        try
                        {
                            var con =
                                await CurrentUser.UserHandler.ReadLockActionAsync(rl => rl.GetContacts());

                            foreach (var element in con.Items)
                            {
                                var comp = await element.Value.ReadLockActionAsync(rl => rl.Data);
                                mals.Add(new CompletingUserViewModel(comp.UserFirstName, comp.UserLastName, comp.UserEmail));
                            }

                        }
                        catch
                        {
                        }
                        string tresName = await tres.DisplayNameD;

                        // The share window is shown modally over the main window, starting on the
                        // invite-members step. The share model is destroyed only after the modal
                        // dialog has returned.
                        var model = new ShareModel(CurrentUser, tresorId, linkMgr, tresName, NewNewTresorVM.IsDrmTurnedOnForThisTresor, CurrentUser.UserHandler.GetEmail(), false, true, tresName);
                        var win = new ShareWindow
                                      {DataContext = model.ShareVM, HostWindow = App.Current.MainWindow as IDialogHostWindow};
                        // The share view model dispatches through the new window's own dispatcher.
                        model.ShareVM.Dispatcher = new WpfEventDispatcher(win.Dispatcher);
                        model.ShareVM.CurrentShareState = ShareState.InviteMembers;
                        await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(win);
                        await model.DestroyAsync();
                    }
                    else
                    {
                        // Without sharing, the main window is brought forward by a second
                        // idle-priority queue entry.
                        RunOnGui(() =>
                            {
                                App.Current.MainWindow.ShowWindow();
                                App.Current.MainWindow.Activate();
                            });
                    }
                });
        }

        /// <summary>
        /// Runs the whole creation: pre-checks, the create call, mounting, error reporting and the
        /// afterDone callback. afterDone receives the new id only when that id is non-null. The
        /// early returns, after a declined network warning or the limit message, leave the dialog
        /// open.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers"), SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"), SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails")]
        private async Task createTresorAsync(string name, bool isRmsEnabled, bool isMounting, string path, Action<IRuntimeId> afterDone)
        {
            if (isRmsEnabled)
            {
                // The DRM metric is logged before any check, so it is recorded even when creation
                // is refused later.
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_DRM_TurnedOn, false);
            }
            // proMessage is an async lambda stored as an Action, so calling it returns at its
            // first await, and createTresorAsync does not wait for the dialog. Non-business
            // subscriptions get an upgrade offer and Business gets a plain error; both quote the
            // maximum count.
            Action proMessage = async () =>
            {
                if (CommonUtils.GetSubscriptionFromString(CurrentUser.Global.CloudInfo.SubscriptionInfo) != SubscriptionType.Business)
                {
                    var result = await
                        MessageBoxShows.ShowUpgradeToProDialog(
                            Smart.Format(Properties.Resources.Tresor_LimitReached,
                                (int) CurrentUser.Global.CloudInfo.MaximumTresorCount),
                            WinGuiV4.Properties.Resources.Tresor_LimitReached_Upgrade,
                            Properties.Resources.MessageBox_Upgrade,
                            Properties.Resources.MessageBox_Later);
                    if (result)
                    {
                        CommonUtils.NavigateToUpgradeSite(CurrentUser.Global, UpgradeMetricsType.UpgradeMetrics_TresorLimit);
                    }
                }
                else
                {
                    await
                        MessageBoxShows.ShowUnknownErrorDialogAsync(
                            Smart.Format(WinGuiV4.Properties.Resources.Tresor_LimitReached,
                                (int) CurrentUser.Global.CloudInfo.MaximumTresorCount),
                            WinGuiV4.Properties.Resources.MessageBox_OK,
                            MessageBoxIconTypes.Error, false, "");
                }
            };
            // A network folder needs explicit confirmation, and declining returns without
            // creating. The tresor-count comparison below sits in the else branch, so it is not
            // made for network paths.
            if (CommonUtils.IsNetworkPath(path))
            {
                var metResult =
                    await MessageBoxShows.ShowSomeQuestionDialogAsync(Properties.Resources.Tresor_SyncOn_NetworkWarning,
                        Properties.Resources.Tresor_SyncOn_NetworkWarningButton,
                        Properties.Resources.Tresor_SyncOn_NetworkWarningCancelButtonCreate,
                        MessageBoxIconTypes.Warning, "", false);
                if (!metResult)
                {
                    return;
                }
            }
            else if (
                (int)
                (CurrentUser.Global.CloudInfo.MaximumTresorCount) ==
                CurrentUser.TresorHolder.TresorDict.Count)
            {
                // Reached when the tresor count equals the maximum exactly, e.g. maximum 5 with 5
                // tresors. The message is shown and nothing is created.
                proMessage();
                return;
            }
            // Starts as no error. The worker overwrites it through its out argument, and the
            // continuation reads it through the shared closure variable.
            IGarrimexError createErr = WinZenlavoError.CreateNoError();
            await AsyncExtension.CallALongRunningProcess(
                () =>
                {
                    // With fewer than two free slots, cloud info is force-refreshed both before
                    // and after the create call. For example, maximum 5 with 4 tresors gives 1 and
                    // refreshes, while 3 tresors gives 2 and does not. Refresh failures are
                    // ignored, so they never stop the creation.
                    if ((int) CurrentUser.Global.CloudInfo.MaximumTresorCount - CurrentUser.TresorHolder.TresorDict.Count < 2)
                    {
                        try
                        {
                            CurrentUser.ExecuteGetCloudInfo(CloudInfoRefreshMode.CloudInfo_Refresh_Force, "createtresornearlimit");
                        }
                        catch { }
                        var result = CurrentUser.ExecuteCreateTresor(name, isRmsEnabled, out createErr);
                        try
                        {
                            CurrentUser.ExecuteGetCloudInfo(CloudInfoRefreshMode.CloudInfo_Refresh_Force, "createtresornearlimitafter");
                        }
                        catch { }
                        return result;
                    }
                    else
                    {
                        return CurrentUser.ExecuteCreateTresor(name, isRmsEnabled, out createErr);
                    }
                },
                async newTresorsId =>
                {
                    // Mounting happens for any non-null id before the error code below is
                    // examined.
                    if (isMounting && null != newTresorsId)
                        mountAction(newTresorsId, path);
                    // Records whether an error branch already closed the dialog, so the null-id
                    // path at the end does not close it a second time.
                    bool closed = false;
                    // Invoke waits only until the async lambda reaches its first await. Each
                    // branch sets closed and calls CloseDialog before awaiting, so both are done
                    // when this call returns.
                    RunOnGuiBlock(async () =>
                    {
                        // The specific codes are tested first, and the generic failure branch runs
                        // only when none of them matched. A valid id whose error code matches no
                        // branch shows nothing here.
                        var errCode = ExtensionMethods.ToGarrimexErrorCode(createErr.ErrorString);
                        if (GarrimexErrorCode.E_METRICS_LIMIT == errCode)
                        {
                            closed = true;
                            NewNewTresorVM.CloseDialog(false);
                            await checkMaximumTresors(false);
                        } else if (GarrimexErrorCode.E_TRESOR_GROUP_POLICY_PREVENTED == errCode)
                        {
                            closed = true;
                            NewNewTresorVM.CloseDialog(false);
                            await MessageBoxShows.ShowUnknownErrorDialogAsync(Properties.Resources.Tresor_Create_PolicyConflict,
                                Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error,
                                false, Properties.Resources.Tresor_Create_PolicyConflictDesc);
                            CurrentUser.Global.Log(true, "New tresor creation hit: policy conflict " + createErr.ErrorString,
                                WinguiErrorCodes.CreateTresorError, LogSeverity.Error, createErr);
                        } else if (GarrimexErrorCode.E_SERVER_STORAGE_LIMIT_EXCEEDED == errCode)
                        {
                            // Storage limit: non-business subscriptions get an upgrade offer
                            // tagged with the storage metric, and Business gets a plain error.
                            // Both cases are logged as critical.
                            if (CommonUtils.GetSubscriptionFromString(CurrentUser.Global.CloudInfo.SubscriptionInfo) != SubscriptionType.Business)
                            {
                                closed = true;
                                NewNewTresorVM.CloseDialog(false);
                                CurrentUser.Global.Log(true, "Failed to create tresor, storage limit reached! " + createErr, WinguiErrorCodes.CreateTresorError, LogSeverity.Critical);

                                var upgrade = await MessageBoxShows.ShowUpgradeToProDialog(WinGuiV4.Properties.Resources.Tresor_Create_StorageLimit,
                                    Properties.Resources.Tresor_Create_StorageLimit_Upgrade,
                                    WinGuiV4.Properties.Resources.MessageBox_Upgrade,
                                    WinGuiV4.Properties.Resources.MessageBox_Later);
                                if (upgrade)
                                {
                                    CommonUtils.NavigateToUpgradeSite(CurrentUser.Global, UpgradeMetricsType.UpgradeMetrics_StorageLimit);
                                }
                            } else {
                                closed = true;
                                NewNewTresorVM.CloseDialog(false);
                                CurrentUser.Global.Log(true, "Failed to create tresor, storage limit reached (business)! " + createErr, WinguiErrorCodes.CreateTresorError, LogSeverity.Critical);
                                await MessageBoxShows.ShowUnknownErrorDialogAsync(Properties.Resources.Tresor_Create_StorageLimit,
                                    WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false, "");
                            }
                                
                        }
                        else if (null == newTresorsId || newTresorsId.IsInvalid || createErr.IsError)
                        {
                            // Generic failure: a null or invalid id, or an error flagged on
                            // createErr. The log line records which of these held.
                            closed = true;
                            NewNewTresorVM.CloseDialog(false);
                            await MessageBoxShows.ShowUnknownErrorDialogAsync(
                                WinGuiV4.Properties.Resources.Tresor_CreateFailed,
                                WinGuiV4.Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, "");
                            CurrentUser.Global.Log(true, "Failed to create tresor, new tresor id is null? " +
                                                         (null == newTresorsId).ToString() + " or invalid? (" +
                                                         (null != newTresorsId ? newTresorsId.IsInvalid.ToString() : "null")
                                                         + ") and return value is " + createErr.ErrorString,
                                WinguiErrorCodes.CreateTresorError, LogSeverity.Critical, createErr);
                        }
                    });
                    // With an id, RMS tresors wait for their entry before the hint is set, and
                    // then afterDone runs. Without an id, the dialog is closed unless an error
                    // branch already did it.
                    if (null != newTresorsId)
                    {
                        if (isRmsEnabled)
                        {
                            // ... we don't delay the closing of the window ...
                            // ... but do give the tresor a chance to get initialized. The hint does not have any particularly high priority ...
                            int counter = 0;
                            // Polls every 500 ms until the entry exists and is non-null, giving up
                            // after 100 tries, about 50 seconds. The sleep blocks the thread
                            // running this continuation.
                            while (!CurrentUser.TresorHolder.TresorDict.ContainsKey(newTresorsId) || null == CurrentUser.TresorHolder.TresorDict[newTresorsId])
                            {
                                Thread.Sleep(500);
                                if (++counter > 100) // after 50 seconds we'll also take ... who cares if the tresor has not been initialized
                                    break;
                            }
                            var hint = await CurrentUser.TresorHolder.TresorDict[newTresorsId].GetUniqueId();
                            setRmsHint(hint);
                        }
                        if (null != afterDone)
                            afterDone(newTresorsId);
                    }
                    else
                    {
                        RunOnGui(() =>
                            {
                                if (!closed)
                                {
                                    NewNewTresorVM.CloseDialog(false);
                                }
                            });
                    }
                },
                null);
        }

        /// <summary>
        /// Classifies a candidate folder for the view model, and a path on the virtual drive wins
        /// at once, with exceptions from that check ignored. Otherwise the CanMountPath verdict
        /// counts only when the path equals, or is related by IsHostDir in either direction to, an
        /// active controller's local path. In that case a Correct verdict stays Correct, and any
        /// other verdict is replaced by the overlap kind, tested in the order existing, parent,
        /// child. With no overlap the result is Correct whatever CanMountPath said.
        /// </summary>
        private WinGuiV4.ViewModel.FolderTresorStates isMountedPath(string path, string arg2)
        {
            try
            {
                if (WebDavUiHandler.IsAvailableOnDrivePath(path))
                {
                    return FolderTresorStates.ZenlavoDrivePath;
                }
            }
            catch
            {
            }
            string dummy1;
            IRuntimeId dummy2;
            MountPathState result;

            CurrentUser.TresorHandler.CanMountPath(path, out result, out dummy2, out dummy1);
            var converted = ConvertCanMountPath(result);
            // Paused controllers are excluded, so a folder that overlaps only paused tresors comes
            // out Correct.
            var activeControllers = SyncModel.TresorControllers.Where(x => !x.Value.SyncPaused).ToArray();
            if (activeControllers.Any(t => CommonUtils.RelPathEquals(path, t.Value.LocalPath) || CommonUtils.IsHostDir(t.Value.LocalPath, path) || CommonUtils.IsHostDir(path, t.Value.LocalPath)))
            {
                if (converted == FolderTresorStates.Correct)
                {
                    return FolderTresorStates.Correct;
                }

                if (activeControllers.Any(t => CommonUtils.RelPathEquals(path, t.Value.LocalPath)))
                {
                    return FolderTresorStates.ExistingTresor;
                }
                if (activeControllers.Any(t => CommonUtils.IsHostDir(t.Value.LocalPath, path)))
                {
                    return FolderTresorStates.ParentIsTresor;
                }
                if (activeControllers.Any(t => CommonUtils.IsHostDir(path, t.Value.LocalPath)))
                {
                    return FolderTresorStates.ChildIsTresor;
                }
            }
            return FolderTresorStates.Correct;

        }

        /// <summary>
        /// Maps the four tresor verdicts one to one. Restricted paths and already mounted or
        /// reserved drives all become ZenlavoDrivePath, and any other value falls through to
        /// Correct.
        /// </summary>
        internal FolderTresorStates ConvertCanMountPath(MountPathState result)
        {
            switch (result)
            {
                    case MountPathState.TPR_MountPath_CorrectPath:
                    return FolderTresorStates.Correct;
                    case MountPathState.TPR_MountPath_ChildIsTresor:
                    return FolderTresorStates.ChildIsTresor;
                    case MountPathState.TPR_MountPath_ParentIsTresor:
                    return FolderTresorStates.ParentIsTresor;
                    case MountPathState.TPR_MountPath_ExistingTresor:
                    return FolderTresorStates.ExistingTresor;
                    case MountPathState.TPR_MountPath_RestrictedPath:
                    case MountPathState.TPR_MountPath_DriveIsAlreadyMounted:
                    case MountPathState.TPR_MountPath_DriveIsReserved:
                    return FolderTresorStates.ZenlavoDrivePath;
            }
            return FolderTresorStates.Correct;
        }

        /// <summary>
        /// None of the lifecycle overrides does any work.
        /// </summary>
        public override void BeforeStopEverything() { }

        public override void Dispose()
        {
        }

        public override void Refresh()
        {
        }

        /// <summary>
        /// Queues the action at ApplicationIdle priority and returns at once. With no dispatcher
        /// set on the view model, the action is dropped.
        /// </summary>
        public void RunOnGui(Action act)
        {
            if (NewNewTresorVM.Dispatcher != null)
            {
                NewNewTresorVM.Dispatcher.BeginInvoke(act, DispatcherPriority.ApplicationIdle);
            }
        }

        /// <summary>
        /// Runs the action synchronously on the dispatcher thread and waits for it. Like RunOnGui,
        /// it does nothing when the dispatcher is null.
        /// </summary>
        public void RunOnGuiBlock(Action act)
        {
            if (NewNewTresorVM.Dispatcher != null)
            {
                NewNewTresorVM.Dispatcher.Invoke(act);
            }

        }
    }
}
