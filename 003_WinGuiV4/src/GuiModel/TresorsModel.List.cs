using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using SmartFormat;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The tresor list's loading from the core's tresor states, and the tresor actions that the other parts call and no part holds.
    /// </summary>
    public partial class TresorsModel
    {
        /// <summary>How the list shows a tresor of the given core state (null: not shown).</summary>
        internal static TresorVmType? ListKindOf(TresorState state)
        {
            switch (state)
            {
                case TresorState.NotCreated:
                case TresorState.Removed:
                    return null;
                case TresorState.Invited:
                case TresorState.InvitationRevoked:
                    return TresorVmType.Invitation;
                case TresorState.KickedOut:
                case TresorState.Deleted:
                    return TresorVmType.FiredOrDeleted;
                default:
                    return TresorVmType.Normal;
            }
        }

        /// <summary>
        /// Reads the user's tresors from the core and brings the list up to date: new entries, changed entries, gone entries.
        /// </summary>
        internal async Task UpdateTresors()
        {
            Dictionary<IRuntimeId, Tuple<TresorState, ATresorData>> states;
            try
            {
                states = CurrentUser.TresorHandler.ReadLockAction(th =>
                {
                    var items = th.GetTresorStates().Items;
                    foreach (var item in items.Where(x => !followedTresors.Contains(x.Key.Id)))
                    {
                        followedTresors.Add(item.Key.Id);
                        mainEventConnections?.Add(item.Value.ReadLockAction(rl => rl.OnChanged(changed => UpdateTresors())));
                    }
                    return items.ToDictionary(x => x.Key, x => x.Value.ReadLockAction(rl => Tuple.Create(rl.GetState(), rl.Data)));
                });
            }
            catch (Exception e)
            {
                CurrentUser.Global.Log(true, "Failed to read the tresor list.", e, WinguiErrorCodes.TresorError, LogSeverity.Error);
                return;
            }
            subscribeTresorListChanges();

            var tcs = new TaskCompletionSource<bool>();
            RunOnGui(async () =>
            {
                try
                {
                    foreach (var gone in mixedTresorDict.Keys.Where(k => !states.Keys.Any(s => s.Id == k.Id)).ToList())
                    {
                        mixedTresorDict[gone].Dispose();
                        mixedTresorDict.Remove(gone);
                        if (CurrentUser.TresorHolder.TresorDict.ContainsKey(gone))
                        {
                            CurrentUser.TresorHolder.TresorDict[gone]?.SafeDispose();
                            CurrentUser.TresorHolder.TresorDict.Remove(gone);
                        }
                    }

                    foreach (var pair in states)
                        await updateOneTresor(pair.Key, pair.Value.Item1, pair.Value.Item2);

                    RefreshVMTresorList(true);
                    HostModel.RaiseSyncStateChanged();
                }
                finally
                {
                    tcs.TrySetResult(true);
                }
            }, DispatcherPriority.ApplicationIdle);
            await tcs.Task;
        }

        /// <summary>The tresors whose state changes the list follows (tresor ids).</summary>
        private readonly HashSet<ulong> followedTresors = new HashSet<ulong>();
        private bool followingTresorHandler;

        /// <summary>The list follows the core's tresor handler: a change of its state reads the tresors again.</summary>
        private void subscribeTresorListChanges()
        {
            if (mainEventConnections == null || followingTresorHandler)
                return;
            followingTresorHandler = true;
            try
            {
                using (var record = CurrentUser.TresorHandler.ReadLockAction(th => th.GetStateRecord()))
                    mainEventConnections.Add(record.ReadLockAction(sr => sr.OnChanged(changed => UpdateTresors())));
            }
            catch (Exception e)
            {
                CurrentUser.Global.Log(true, "Failed to follow the changes of the tresor list.", e, WinguiErrorCodes.TresorError, LogSeverity.Warning);
            }
        }

        private async Task updateOneTresor(IRuntimeId tresorId, TresorState state, ATresorData data)
        {
            var kind = ListKindOf(state);
            var existing = mixedTresorDict.Keys.FirstOrDefault(k => k.Id == tresorId.Id);
            if (existing != null)
                tresorId = existing;

            if (kind == null)
            {
                if (existing != null)
                {
                    mixedTresorDict[existing].Dispose();
                    mixedTresorDict.Remove(existing);
                }
                return;
            }

            CommonTresorViewModel vm;
            mixedTresorDict.TryGetValue(tresorId, out vm);

            switch (kind.Value)
            {
                case TresorVmType.Invitation:
                    var invitation = vm as InvitationTresorViewModel;
                    if (invitation == null)
                    {
                        vm?.Dispose();
                        invitation = new InvitationTresorViewModel(data.DisplayName, TresorsVM, tresorId) { Dispatcher = TresorsVM.Dispatcher };
                        mixedTresorDict[tresorId] = invitation;
                        NewInvitation?.Invoke(tresorId);
                    }
                    invitation.Name = data.DisplayName;
                    invitation.InviterEmail = data.InviterEmail;
                    invitation.InviterName = ((data.InviterFirstName ?? "") + " " + (data.InviterLastName ?? "")).Trim();
                    invitation.IsRevoked = state == TresorState.InvitationRevoked;
                    invitation.IsExpired = data.InvitationExpirationDate > DateTime.MinValue && data.InvitationExpirationDate < DateTime.Now;
                    return;

                case TresorVmType.FiredOrDeleted:
                    if (!(vm is FiredOrDeletedTresorViewModel))
                    {
                        vm?.Dispose();
                        mixedTresorDict[tresorId] = new FiredOrDeletedTresorViewModel(data.DisplayName, TresorsVM, tresorId,
                            state == TresorState.KickedOut, state == TresorState.Deleted) { Dispatcher = TresorsVM.Dispatcher };
                    }
                    return;

                default:
                    if (!(vm is TresorViewModel))
                    {
                        if (!CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId))
                            CurrentUser.TresorHolder.TresorDict.Add(tresorId, null);
                        var tvm = new TresorViewModel(data.DisplayName, TresorsVM, tresorId, data.IsMounted,
                            CurrentUser.PolicyRestrictions[PolicyRestrictionType.Sync], CurrentUser.PolicyRestrictions[PolicyRestrictionType.SharePublic])
                        {
                            Dispatcher = TresorsVM.Dispatcher,
                            Enabled = true,
                            Permission = data.Permission
                        };
                        if (vm != null)
                        {
                            vm.CopyInto(tvm);
                            vm.Dispose();
                        }
                        mixedTresorDict[tresorId] = tvm;
                        vm = tvm;
                    }
                    if (state == TresorState.Broken)
                    {
                        vm.Overlay = TresorIconOverlayTypes.Alert;
                        return;
                    }
                    await RefreshTresorAsync(tresorId, data.RmsState != TresorDrmStates.NotDrm, data.DisplayName, data.SizeInBytes, data.IsMounted,
                        data.MountPath, data.IsPinned, data.ContainerID, mixedTresorDict[tresorId]);
                    return;
            }
        }

        /// <summary>Adds a tresor that has just become ready (created, accepted, loaded) to the list.</summary>
        private async Task CreateNewReadyTresor(IRuntimeId tresorId)
        {
            ITresorTransactions tresor = await getNewLoadedTresor2(tresorId);
            if (tresor == null)
                return;
            var state = await tresor.StateRecordActionAsync(sr => Tuple.Create(sr.GetState(), sr.Data));
            await updateOneTresor(tresorId, state.Item1, state.Item2);
            RefreshVMTresorList(true);
        }

        private Task<ITresorTransactions> getNewLoadedTresor2(IRuntimeId tresorId)
        {
            return Task.Run(() =>
            {
                ITresorTransactions tresor = null;
                var error = CurrentUser.TresorHandler.ReadLockAction(th => th.GetTresor(tresorId, out tresor));
                if (error != null && error.IsError)
                {
                    CurrentUser.Global.Log(true, "Failed to get a tresor of the list.", WinguiErrorCodes.TresorError, LogSeverity.Error, error);
                    return null;
                }
                return tresor;
            });
        }

        /// <summary>The list shows whether the tresor is shared (more than one member).</summary>
        private async Task upadateTresorMemberState(CommonTresorViewModel tvm, IRuntimeId tresorId)
        {
            if (!CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId) || CurrentUser.TresorHolder.TresorDict[tresorId] == null)
                return;
            try
            {
                var tvmT = tvm as TresorViewModel;
                if (tvmT != null)
                    tvmT.Permission = await CurrentUser.TresorHolder.TresorDict[tresorId].GetMyPermission();
                await updateOwnerForTresor(tvm, tresorId);
            }
            catch (Exception e)
            {
                CurrentUser.Global.Log(true, "Failed to read the members of a tresor.", e, WinguiErrorCodes.TresorError, LogSeverity.Warning);
            }
        }

        private async Task updateOwnerForTresor(CommonTresorViewModel tvm, IRuntimeId tresorId)
        {
            if (!CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId) || CurrentUser.TresorHolder.TresorDict[tresorId] == null)
                return;
            try
            {
                var owner = await CurrentUser.TresorHolder.TresorDict[tresorId].GetOwner();
                tvm.Owner = owner?.DisplayName;
            }
            catch (Exception e)
            {
                CurrentUser.Global.Log(true, "Failed to read the owner of a tresor.", e, WinguiErrorCodes.TresorError, LogSeverity.Warning);
            }
        }

        /// <summary>Sync state of a tresor after its refresh: the sync controller follows the mount state.</summary>
        private Task UpdateLocalStateForTresor(bool fromRefresh, IRuntimeId tresorId, string mountedPath, bool isMounted)
        {
            var tvm = mixedTresorDict.ContainsKey(tresorId) ? mixedTresorDict[tresorId] as TresorViewModel : null;
            if (tvm != null)
            {
                tvm.IsSyncOn = isMounted;
                tvm.Path = mountedPath;
                tvm.IsNetworkDriveTresor = mountedPath != null && CommonUtils.IsNetworkPath(mountedPath);
                tvm.IsSyncEnabled = !tvm.SyncPolicyBlocksSync;
            }
            TresorModel tresor;
            CurrentUser.TresorHolder.TresorDict.TryGetValue(tresorId, out tresor);
            return HostModel.SyncModel.UpdateController(tresorId, isMounted ? tresor : null, mountedPath);
        }

        private void showMigrationError(IRuntimeId tresorId, IGarrimexError error)
        {
            if (shownAndHandledMigrationErrors.Contains(tresorId))
                return;
            shownAndHandledMigrationErrors.Add(tresorId);
            CurrentUser.Global.Log(true, "Tresor migration failed.", WinguiErrorCodes.TresorMigrationError, LogSeverity.Error, error);
        }

        /// <summary>Balloon click of the RMS-not-ready notice: brings the window up and starts the RMS set-up.</summary>
        private void DisplayRmsError()
        {
            showWindowAndInitRms();
        }

        /// <summary>A new tresor of the new-tresor dialog is DRM protected: its permissions are set once its members are ready.</summary>
        private void setRmsHint(string uniqueId)
        {
            if (!drmCreatedTresors.ContainsKey(uniqueId))
                drmCreatedTresors.Add(uniqueId, TresorDrmStates.Ready);
        }

        private async void readyTresor_ReadyUserListChanged(IRuntimeId tresorId, bool first)
        {
            if (!CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId) || CurrentUser.TresorHolder.TresorDict[tresorId] == null)
                return;
            await DoTaskAsync(() => { CurrentUser.TresorHolder.TresorDict[tresorId].RefreshRmsUserStates(); });
            if (!first && mixedTresorDict.ContainsKey(tresorId))
                mixedTresorDict[tresorId].ShouldRefreshMembers = true;
        }

        /// <summary>Refreshes the DRM user states of a new DRM tresor until its members' permissions are set.</summary>
        private void startPollingUpdateRmsTask(IRuntimeId tresorId, string uniqueId)
        {
            DoTaskAsync(() =>
            {
                for (int i = 0; i < 60 && drmCreatedTresorEvents.ContainsKey(uniqueId); i++)
                {
                    var tresor = CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId) ? CurrentUser.TresorHolder.TresorDict[tresorId] : null;
                    if (tresor == null)
                        return;
                    var ret = tresor.RefreshRmsUserStates();
                    if (ret != null && !ret.IsError)
                        break;
                    System.Threading.Thread.Sleep(5000);
                }
                RunOnGui(() =>
                {
                    if (mixedTresorDict.ContainsKey(tresorId) && mixedTresorDict[tresorId] is TresorViewModel)
                    {
                        var tvm = mixedTresorDict[tresorId] as TresorViewModel;
                        tvm.SettingPermissionInTime = false;
                        tvm.InSpecialState = false;
                        tvm.ElevatedStateSecurity = false;
                        tvm.StateString = "";
                    }
                }, DispatcherPriority.ApplicationIdle);
            });
        }

        /// <summary>Turns the sync of a tresor off (unmount) and ends its sync controller.</summary>
        internal IGarrimexError DisconnectTresorLong(IRuntimeId tresorId, bool alsoDeleteLocal)
        {
            IGarrimexError ret;
            var tresor = CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId) ? CurrentUser.TresorHolder.TresorDict[tresorId] : null;
            if (tresor != null)
            {
                ret = tresor.Unmount(CurrentUser.GlobalCanRunProvider, alsoDeleteLocal);
            }
            else
            {
                var ids = new SortedSet<IRuntimeId> { tresorId };
                ret = CurrentUser.TresorHandler.UnmountTresors(CurrentUser.GlobalCanRunProvider, ids, alsoDeleteLocal);
            }
            if (ret == null || !ret.IsError)
                HostModel.SyncModel.RemoveController(tresorId);
            return ret ?? WinZenlavoError.CreateNoError();
        }

        /// <summary>How a folder stands to the tresors: a tresor's folder, inside one, holding one, or free.</summary>
        internal FolderTresorStates IsMountedPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return FolderTresorStates.InaccessiblePath;
            if (CommonUtils.IsNetworkPath(path))
                return FolderTresorStates.NetworkPath;
            foreach (var controller in HostModel.SyncModel.TresorControllers.Values)
            {
                if (string.IsNullOrEmpty(controller.LocalPath))
                    continue;
                if (CommonUtils.RelPathEquals(path, controller.LocalPath))
                    return FolderTresorStates.ExistingTresor;
                if (CommonUtils.IsHostDir(controller.LocalPath, path))
                    return FolderTresorStates.ParentIsTresor;
                if (CommonUtils.IsHostDir(path, controller.LocalPath))
                    return FolderTresorStates.ChildIsTresor;
            }
            return FolderTresorStates.Correct;
        }

        /// <summary>Whether the user's policy lets tresors sync; tells the user why not unless silent.</summary>
        private bool checkIfCanSyncPolicy(bool silent = false)
        {
            if (CurrentUser.PolicyRestrictions[PolicyRestrictionType.Sync])
                return true;
            if (!silent)
            {
                if (CommonUtils.GetSubscriptionFromString(CurrentUser.Global.CloudInfo.SubscriptionInfo) == SubscriptionType.Basic)
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.SyncPolicy_CannotSyncBasicHeader, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, Resources.SyncPolicy_CannotSyncBasicBody);
                else
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.SyncPolicy_CannotSyncHeader, Resources.MessageBox_OK, MessageBoxIconTypes.Warning, true, Resources.SyncPolicy_CannotSyncBody);
            }
            return false;
        }

        /// <summary>Asks the user for the folder to sync the tresor with, then mounts it there.</summary>
        private async Task ConnectTresorWithNewTresorDialog(TresorViewModel tvm, Func<string, FolderTresorStates> isMountedPath, bool fromInvitation)
        {
            if (tvm == null)
                return;
            string defaultPath = Path.Combine(ContextEnvironment.DefaultTresorPath ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), tvm.Name);
            string path;
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = defaultPath, ShowNewFolderButton = true })
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;
                path = dialog.SelectedPath;
            }
            var state = isMountedPath(path);
            if (state == FolderTresorStates.NetworkPath)
            {
                if (!await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.Tresor_SyncOn_NetworkWarning, Resources.Tresor_SyncOn_NetworkWarningButton,
                    Resources.Tresor_SyncOn_NetworkWarningCancelButton, MessageBoxIconTypes.Warning, "", false))
                    return;
            }
            else if (state != FolderTresorStates.Correct)
            {
                MessageBoxShows.ShowUnknownErrorDialog(state == FolderTresorStates.ExistingTresor || state == FolderTresorStates.ParentIsTresor || state == FolderTresorStates.ChildIsTresor
                    ? Resources.Tresor_Mount_ChildPath : Resources.Tresor_Mount_Failed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                return;
            }
            tvm.TurningSyncOnOff = true;
            try
            {
                await (ConnectTresorAsync(tvm.Id, path, true) ?? Task.FromResult<IGarrimexError>(null));
            }
            finally
            {
                tvm.TurningSyncOnOff = false;
            }
        }

        /// <summary>Turns the sync of a tresor on at the folder chosen in the selective sync set-up.</summary>
        private async void turnSyncOnAsync(TresorViewModel tvm, string path)
        {
            await (ConnectTresorAsync(tvm.Id, path, true) ?? Task.FromResult<IGarrimexError>(null));
        }

        /// <summary>The tresor's folder is gone: the user syncs the tresor with another folder, turns its sync off, or leaves it. False unless it syncs again.</summary>
        private async Task<bool> solvePathNotFound(TresorViewModel tvm, string lostPath, Func<string, FolderTresorStates> isMountedPath)
        {
            var dialog = new PathLostWindow { DataContext = lostPath, HostWindow = App.Current.MainWindow as IDialogHostWindow };
            if (!(await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogQuestionAsync(dialog)).IsTrue())
                return false;
            var choice = dialog.reconnectRadio.IsChecked == true ? PathLostResult.ReconnectTresor
                : dialog.disconnectRadio.IsChecked == true ? PathLostResult.DisconnectTresor : PathLostResult.DoNothing;
            if (choice == PathLostResult.DoNothing)
                return false;
            var disconnect = await DoTaskAsync(() => DisconnectTresorLong(tvm.Id, false));
            if (disconnect != null && disconnect.IsError)
                return false;
            tvm.IsSyncOn = false;
            if (choice == PathLostResult.DisconnectTresor)
                return false;
            await ConnectTresorWithNewTresorDialog(tvm, isMountedPath, false);
            return tvm.IsSyncOn;
        }

        /// <summary>Removes the DRM protection of a tresor (or of one of its folders): the DRM remover does it.</summary>
        private void removeProtection(TresorViewModel tvm, string folderRel = null)
        {
            if (tvm == null)
                return;
            var path = tvm.Path;
            if (!string.IsNullOrEmpty(folderRel) && path != null)
                path = Path.Combine(path, folderRel);
            if (string.IsNullOrEmpty(path))
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.DrmRemover_FailedToStart, Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                return;
            }
            try
            {
                ZenlavoDrmRemoval.RunDrmRemover(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), tvm.Name, path, path + " (unprotected)",
                    HostModel.SyncModel.TresorControllers.Values.Select(x => x.LocalPath).ToList());
            }
            catch (Exception e)
            {
                CurrentUser.Global.Log(true, "Failed to start the DRM remover.", e, WinguiErrorCodes.LocalError, LogSeverity.Error);
                MessageBoxShows.ShowUnknownErrorDialog(Resources.RemoveDrm_NotInstalled, Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
            }
        }

        private void leaveTresor(CommonTresorViewModel tvm)
        {
            removeOrLeave(tvm, false);
        }

        private void removeTresor(CommonTresorViewModel tvm)
        {
            removeOrLeave(tvm, true);
        }

        private void removeOrLeave(CommonTresorViewModel tvm, bool delete)
        {
            if (tvm == null || !removingTresors.TryAdd(tvm.Id, true))
                return;
            tvm.InSpecialState = true;
            tvm.StateString = delete ? Resources.Tresor_State_Removing : Resources.Tresor_State_Leaving;
            var id = tvm.Id;
            var name = tvm.Name;
            AsyncExtension.CallALongRunningProcess(() =>
            {
                lock (lockRemove)
                {
                    if (HostModel.SyncModel.TresorControllers.ContainsKey(id))
                        DisconnectTresorLong(id, false);
                    return delete
                        ? CurrentUser.TresorHandler.DeleteTresor(CurrentUser.GlobalCanRunProvider, id, false)
                        : CurrentUser.TresorHandler.LeaveTresor(CurrentUser.GlobalCanRunProvider, id, false);
                }
            }, ret =>
            {
                bool removed;
                removingTresors.TryRemove(id, out removed);
                RunOnGui(() =>
                {
                    tvm.InSpecialState = false;
                    tvm.StateString = "";
                    if (ret != null && ret.IsError)
                    {
                        CurrentUser.Global.Log(true, (delete ? "Failed to delete tresor: " : "Failed to leave tresor: ") + ret.ErrorString, WinguiErrorCodes.TresorError, LogSeverity.Error, ret);
                        MessageBoxShows.ShowUnknownErrorDialog(delete ? Resources.Tresor_RemoveFailed : Resources.Tresor_LeaveFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true);
                        return;
                    }
                    UpdateTresors();
                }, DispatcherPriority.ApplicationIdle);
            }, () =>
            {
                bool removed;
                removingTresors.TryRemove(id, out removed);
            });
        }

        private async void declinePendingInvitation(InvitationTresorViewModel ivm)
        {
            if (ivm == null || !await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.Invitation_DeclineConfirm, Resources.Invitation_DeclineConfirmButton, Resources.Invitation_DeclineConfirmCancel))
                return;
            ivm.IsBusy = true;
            var id = ivm.Id;
            AsyncExtension.CallALongRunningProcess(() => CurrentUser.TresorHandler.RejectTresor(CurrentUser.GlobalCanRunProvider, id, false), ret =>
            {
                RunOnGui(() =>
                {
                    ivm.IsBusy = false;
                    if (ret != null && ret.IsError)
                    {
                        CurrentUser.Global.Log(true, "Failed to decline the invitation: " + ret.ErrorString, WinguiErrorCodes.AcceptTresorInvitationError, LogSeverity.Error, ret);
                        MessageBoxShows.ShowUnknownErrorDialog(Resources.Invitation_DeclineFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, "");
                        return;
                    }
                    CurrentUser.UpdatePendingCount();
                    UpdateTresors();
                }, DispatcherPriority.ApplicationIdle);
            }, () => RunOnGui(() => ivm.IsBusy = false, DispatcherPriority.ApplicationIdle));
        }

        /// <summary>The invitation can't be accepted any more: tells why and offers to remove it from the list.</summary>
        private async void expiredRevokedInvitationError(InvitationTresorViewModel ivm, bool isExpired)
        {
            string text = isExpired
                ? (string.IsNullOrEmpty(ivm.InviterName) ? Resources.Members_Notification_ExpiredFromInviter : Smart.Format(Resources.InvitationNotification_ExpiredReqNew, ivm.InviterName))
                : Resources.Invitation_AcceptFailed;
            await MessageBoxShows.ShowUnknownErrorDialogAsync(text, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
        }

        private async void showMoreInvInner(MoreInvitationInfoWindow window, InvitationTresorViewModel ivm)
        {
            var result = await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogQuestionAsync(window);
            if (result == ModalDialogResult.Yes)
                TresorsVM.AcceptInvitationCommand.Execute(ivm);
            else if (result == ModalDialogResult.No)
                TresorsVM.DeclineInvitationCommand.Execute(ivm);
        }

        /// <summary>The members part of the share screen of a tresor.</summary>
        internal void ShowMembersWindowForTresor(IRuntimeId tresorId)
        {
            showShare(tresorId, ShareState.ShareMain);
        }

        /// <summary>The share screen of a tresor: invite members, or create the tresor's link.</summary>
        internal void ShowShareForTresor(IRuntimeId tresorId, bool getLink)
        {
            showShare(tresorId, getLink ? ShareState.CreateLiveLink : ShareState.InviteMembers);
        }

        private async void showShare(IRuntimeId tresorId, ShareState state)
        {
            if (isShareOpen || !CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId) || CurrentUser.TresorHolder.TresorDict[tresorId] == null)
                return;
            isShareOpen = true;
            try
            {
                var tresor = CurrentUser.TresorHolder.TresorDict[tresorId];
                var name = await tresor.DisplayNameD;
                var sm = new ShareModel(CurrentUser, tresorId, HostModel.EncryptedLinkManager, name, await tresor.IsRmsTresor,
                    CurrentUser.UserHandler.GetEmail(), false, true, name, null, null);
                var sw = new ShareWindow
                {
                    HostWindow = App.Current.MainWindow as IDialogHostWindow,
                    DataContext = sm.ShareVM
                };
                sm.ShareVM.Dispatcher = new WpfEventDispatcher(sw.Dispatcher);
                sm.ShareVM.CloseDialog = sw.CloseTheDialog;
                sm.ShareVM.CurrentShareState = state;
                sm.LiveLinkChanged += ShareModel_LiveLinkChanged;
                var shown = (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(sw);
                if (state == ShareState.CreateLiveLink)
                    await sm.PrepareLink();
                await shown;
                sm.LiveLinkChanged -= ShareModel_LiveLinkChanged;
                await sm.DestroyAsync();
            }
            finally
            {
                isShareOpen = false;
            }
        }

        /// <summary>The end of the list was reached: the running file search shows its next results.</summary>
        private void TresorsVm_ScrolledToEnd()
        {
            FileSearcher.oldFileSearcher?.LoadMore();
        }
    }
}
