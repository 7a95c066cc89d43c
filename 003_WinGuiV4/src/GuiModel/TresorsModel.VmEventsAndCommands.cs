/*
 * Connects the tresor list view model to the model layer: it mirrors mixedTresorDict into
 * TresorsVM.TresorList, reacts to selection changes and runs the create, rename, share, delete,
 * leave, disconnect and explorer commands, mostly through modal dialogs. Work that must touch the
 * GUI is queued through RunOnGui or RunOnGuiBlock on the view model's Dispatcher. Mount hints
 * travel from the new-tresor dialog through setMountHint and are handled later by
 * checkMountHintAndMountIfNeeded, which can open the cloud browser and connect the tresor. Clean
 * detaches handlers, disposes view models, destroys tresor models and clears all shared
 * collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Windows;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.Windows.Threading;
using SmartFormat;
using System.Threading.Tasks;
using WinGuiV4.Windows;
using WinGuiV4.Properties;
using WinGuiV4.Windows.SelectedContents;
using WinGuiV4.Utilities;
using System.IO;
using Newtonsoft.Json;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.ViewModel;
using Consts = WinGuiV4.Utilities.Consts;
using System.Windows.Input;

namespace WinGuiV4.GuiModel
{
    public partial class TresorsModel : DestroyableTaskGuard, ISelectedContentHost
    {
        /// <summary>
        /// Handed to NewNewTresorModel as a callback in NewCreateTresor. The hint is always stored;
        /// the mount check is queued only when a view model for the id already exists, at
        /// ApplicationIdle priority so pending GUI work runs first. The async lambda is passed as a
        /// plain Action, so nothing here observes its completion or its exceptions.
        /// </summary>
        private void setMountHint(IRuntimeId newTresorsId, string path)
        {
            createMountHint(newTresorsId, path);
            // When the id has no view model yet, only the stored hint remains after this call.
            if (mixedTresorDict.ContainsKey(newTresorsId))
            {
                RunOnGui(async () =>
                {
                    await checkMountHintAndMountIfNeeded(mixedTresorDict[newTresorsId], newTresorsId);
                }, DispatcherPriority.ApplicationIdle);
            }
        }

        /// <summary>
        /// Reconciles the visible list with mixedTresorDict in three steps: replace changed
        /// entries, remove entries whose id is gone, then add dictionary entries the list lacks.
        /// Example: list [A, B, S] where S is a search result and the dictionary holds {A2 for A's
        /// id, C}. A becomes A2, B is removed, S stays, C is appended, and the list is re-sorted
        /// because something changed.
        /// </summary>
        private void RefreshVMTresorList(bool forcedReSort)
        {
            bool isModified = false;
            bool invitationHappened = false;

            // An index loop is used because items are replaced and removed in place while
            // iterating; a foreach over the list could not modify it.
            for (var i = 0; i < TresorsVM.TresorList.Count; i++)
            {
                var t = TresorsVM.TresorList[i];
                // Entries without an id are neither replaced nor removed.
                if (t.Id == null)
                    continue;
                if (mixedTresorDict.ContainsKey(t.Id))
                {
                    // Swaps the entry when the dictionary holds a different object or a different
                    // view model type for the same id.
                    if (mixedTresorDict[t.Id].GetType() != t.GetType() || mixedTresorDict[t.Id] != t)
                    {
                        TresorsVM.TresorList[i] = mixedTresorDict[t.Id];
                        isModified = true;
                    }
                }
                else if (!(t is FileSearchResultViewModel))
                {
                    // Search results never live in mixedTresorDict, so they are excluded from
                    // removal above.
                    TresorsVM.TresorList.RemoveAt(i);
                    if (t is InvitationTresorViewModel)
                        invitationHappened = true;
                    isModified = true;
                    // RemoveAt shifts the following item into index i, so stepping back makes sure
                    // that item is still checked.
                    i--;
                }
            }

            foreach (KeyValuePair<IRuntimeId, CommonTresorViewModel> pair in mixedTresorDict)
            {
                // Only ids with no list entry are added, so the earlier replacements are not added
                // a second time.
                if (TresorsVM.GetTresorById(pair.Key) == null)
                {
                    TresorsVM.TresorList.Add(pair.Value);
                    isModified = true;
                }
            }

            // Sorting is skipped when nothing changed, unless the caller forces it.
            if (isModified || forcedReSort)
                TresorsVM.ReSort();

            // Removing an invitation entry refreshes the tray's invitation list from the pending
            // tresors.
            if (invitationHappened)
                HostModel.SystrayModel.UpdateAllInvitations(CurrentUser.GetPendingGuiTresors().Values.ToArray());
        }

        /// <summary>
        /// Acts only on a TresorViewModel whose sync is off, and only when askMountHint yields a
        /// path. It can show the cloud browser and marks the tresor as syncing. It then starts
        /// ConnectTresorAsync without awaiting it, and only when the tresor is not mounted yet.
        /// </summary>
        private async Task checkMountHintAndMountIfNeeded(CommonTresorViewModel guiReadyTresor, IRuntimeId tresorId)
        {
            if (guiReadyTresor is TresorViewModel && !(guiReadyTresor as TresorViewModel).IsSyncOn)
            {
                string maybePath = askMountHint(tresorId);
                if (maybePath != null)
                {
                    // Ids in blockCloudBrowserOpen still get the state change and the connect
                    // below, but the browser is not opened for them.
                    if (!blockCloudBrowserOpen.Contains(guiReadyTresor.Id))
                    {
                        TresorsVM.ScrollToTresorId(tresorId);
                        await ShowCloudBrowserForTresor(tresorId, false);
                        // ReSort can move the item, so the list is scrolled to it again after
                        // sorting.
                        TresorsVM.ReSort();
                        TresorsVM.ScrollToTresor(guiReadyTresor);
                    }

                    guiReadyTresor.InSpecialState = true;
                    guiReadyTresor.StateString = Resources.Tresor_State_SyncOnProgress;

                    if (!await CurrentUser.TresorHolder.TresorDict[tresorId].IsMounted)
                        ConnectTresorAsync(tresorId, maybePath, false);
                }
            }
        }

        public override void BeforeStopEverything()
        {}

        /// <summary>
        /// Order matters: view model handlers are detached first so no events arrive during
        /// teardown. Then come the DRM event connections, view model disposal and tresor model
        /// destruction. After that the collections are cleared and the per-tresor and main event
        /// connections are dropped. mainEventConnections is set to null, so a second call skips
        /// that block.
        /// </summary>
        public void Clean()
        {
            TresorsVM.PropertyChanged -= tresorsVM_PropertyChanged;
            TresorsVM.ScrolledToEnd -= TresorsVm_ScrolledToEnd;
            foreach (KeyValuePair<string, List<IConnection>> pair in drmCreatedTresorEvents)
                if (pair.Value != null)
                    foreach (IConnection e in pair.Value)
                    {
                        e.Disconnect();
                        e.SafeDispose();
                    }

            foreach (KeyValuePair<IRuntimeId, CommonTresorViewModel> t in mixedTresorDict)
                t.Value.Dispose();

            // The outer try covers failures while enumerating TresorDict; the inner one covers
            // each DestroyAsync. Each wait is capped at two seconds, and a timeout is ignored, so
            // a hung tresor only delays Clean.
            try
            {
                foreach (KeyValuePair<IRuntimeId, TresorModel> pair in CurrentUser.TresorHolder.TresorDict)
                    if (pair.Value != null)
                        try
                        {
                            pair.Value.DestroyAsync().Wait(TimeSpan.FromSeconds(2));
                        }
                        catch {}
            }
            catch {}

            mixedTresorDict.Clear();
            MountHints.Clear();
            blockCloudBrowserOpen.Clear();
            tresorCreateHints.Clear();
            drmCreatedTresors.Clear();
            drmCreatedTresorEvents.Clear();
            acceptedInvitationList.Clear();
            subscribedCloudBrowsers.Clear();
            removingTresors.Clear();

            foreach (Tuple<IRuntimeId, IConnection> t in readyTresorUserListChange)
            {
                t.Item2.Disconnect();
                t.Item2.SafeDispose();
            }
            readyTresorUserListChange.Clear();

            // Only NullReferenceException is caught here and logged; any other exception leaves
            // Clean.
            try
            {
                if (mainEventConnections != null)
                {
                    foreach (IConnection connection in mainEventConnections)
                    {
                        connection.Disconnect();
                        connection.SafeDispose();
                    }
                    mainEventConnections.Clear();
                    mainEventConnections = null;
                }
            }
            catch (NullReferenceException)
            {
                CurrentUser.Global.Log(true, "Unable to unsubscribe from events in main model!", WinguiErrorCodes.MainModelError, LogSeverity.Error, null);
            }
        }

        public override void Refresh(){}

        public override void Dispose(){}

        /// <summary>
        /// Returns the currently selected tresor, which can be null when nothing is selected.
        /// </summary>
        public ISelectedContentOperator GetSelectedContent()
        {
            return TresorsVM.SelectedTresor;
        }

        /// <summary>
        /// Runs only when a tresor is the selected content. It refreshes that tresor's link info
        /// and, for a network-drive tresor whose path is missing, adds a path error and shows an
        /// alert overlay. Exceptions from the path check are swallowed, so an unreachable share
        /// does not break window activation.
        /// </summary>
        public async Task WindowActivated()
        {
            if (HostModel.MainWindowVM.SelectedContentOperations is SelectedTresor)
            {
                // The as-casts can yield null; UpdateTresorLinkInfo and the null-conditional check
                // below both tolerate that.
                var tresorVm = (HostModel.MainWindowVM.SelectedContentOperations as SelectedTresor).DataContext as TresorViewModel;
                await UpdateTresorLinkInfo(tresorVm);

                try
                {
                    if ((tresorVm?.IsNetworkDriveTresor ?? false) && !Directory.Exists(tresorVm.Path))
                    {
                        tresorVm.AddSpecificError(KnownSyncFilesInErrorTypes.PathDoesNotExist, GarrimexErrorCode.Login_invalid_login, null);
                        tresorVm.Overlay = TresorIconOverlayTypes.Alert;
                        tresorVm.InWarning = true;
                    }
                }
                catch
                {}
            }
        }

        /// <summary>
        /// A null argument does nothing. The live link tuple is unpacked in the order Item2, Item3,
        /// Item1 for LoadLinkInfo, and a null tuple clears the link info instead.
        /// </summary>
        public async Task UpdateTresorLinkInfo(TresorViewModel stdt)
        {
            if (stdt != null)
            {
                stdt.UpdateNetworkSyncDate();

                var tuple = await CurrentUser.TresorHolder.TresorDict[stdt.Id].GetTresorLiveLink();
                if (tuple == null)
                    stdt.NullOutLinkInfo();
                else
                    stdt.LoadLinkInfo(tuple.Item2, tuple.Item3, tuple.Item1);
            }
        }

        #region === Event Handlers from VM ===
        /// <summary>
        /// For normal-like selections (including the raw value 0), it raises SelectionChanged,
        /// moves the highlight to the new tresor and opens its cloud browser. A search result
        /// instead opens its file's relative path inside its tresor. Other selection types, and a
        /// null selection, do nothing.
        /// </summary>
        private void Tst_SelectedTresorChanged()
        {
            if (TresorsVM.SelectedTresor != null && (TresorsVM.SelectedTresor.TresorVmType == TresorVmType.Normal ||
                (int)TresorsVM.SelectedTresor.TresorVmType == 0 ||
                TresorsVM.SelectedTresor.TresorVmType == TresorVmType.NormalYou ||
                TresorsVM.SelectedTresor.TresorVmType == TresorVmType.NormalSharedWithYou ||
                TresorsVM.SelectedTresor.TresorVmType == TresorVmType.Pinned))
            {
                var vm = TresorsVM.SelectedTresor;                           
                SelectionChanged?.Invoke(vm);

                // The loop stops at the first highlighted item, so it clears at most one highlight
                // and assumes only one is set at a time.
                foreach (CommonTresorViewModel tvm in TresorsVM.TresorList)
                    if ((tvm as TresorViewModel)?.IsNormalHighlighted ?? false)
                    {
                        (tvm as TresorViewModel).IsNormalHighlighted = false;
                        break;
                    }
                    else if ((tvm as TresorViewModel)?.IsFadingHighlighted ?? false)
                    {
                        (tvm as TresorViewModel).IsFadingHighlighted = false;
                        break;
                    }
                vm.IsNormalHighlighted = true;

                // While a path command runs for this same tresor, the browser command is skipped,
                // leaving that command to drive the navigation.
                if (executingZenlavoPathCommand && vm.Id.Equals(tresorIdToExecuteZenlavoPathOn))
                    return;

                vm.CloudBrowserCommand.Execute(vm);
            }
            else if (TresorsVM.SelectedTresor is FileSearchResultViewModel)
            {
                var result = TresorsVM.SelectedTresor as FileSearchResultViewModel;
                string relPath;
                // The returned id is ignored; only the out relative path is used, paired with the
                // result's own TresorId.
                CurrentUser.GetTresorIDFromLocalPath(result.FullPath, out relPath);
                TresorsVM.OpenRelpathCommand.Execute(Tuple.Create(result.TresorId, relPath));
            }
        }

        #pragma warning disable 4014 // Intended not waiting part of the IAsyncCommand stuff
        /// <summary>
        /// The metric is logged before the type check, so it is recorded even when the sender is
        /// not a TresorViewModel.
        /// </summary>
        private async Task Tst_RenameTresorCommand(object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_Rename, false);
            if (!(sender is TresorViewModel))
                return;
            await OnRenameTresor(sender as TresorViewModel);
        }

        private void Tst_NewTresorCommand(object a)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_NewTresorDefault, false);
            NewCreateTresor(false, false);
        }

        public event Action<ISelectedContentOperator> SelectionChanged;

        /// <summary>
        /// Queues the action asynchronously and returns at once. It silently does nothing when the
        /// view model or its Dispatcher is null.
        /// </summary>
        public void RunOnGui(System.Action guiTask, DispatcherPriority prio = DispatcherPriority.ApplicationIdle)
        {
            TresorsVM?.Dispatcher?.BeginInvoke(guiTask, prio);
        }

        /// <summary>
        /// Blocks the caller until the action has run on the dispatcher thread; it is a no-op under
        /// the same null conditions as RunOnGui.
        /// </summary>
        public void RunOnGuiBlock(System.Action guiTask)
        {
            TresorsVM?.Dispatcher?.Invoke(guiTask);
        }

        /// <summary>
        /// Fire-and-forget entry point for the new-tresor dialog. A locked folder needs a path,
        /// otherwise it throws before any dialog is shown. The limit check can stop here. The
        /// dialog model receives callbacks for mount hints, RMS hints, the limit check and the
        /// cloud browser.
        /// </summary>
        internal async void NewCreateTresor(bool isLockedFolder, bool autoCreate, string path = null)
        {
            if (isLockedFolder && path == null)
                throw new Exception("Assert error, locked folder without folder path when showing new tresor dialog!");

            if (!await checkMaximumTresors(true))
                return;

            NewNewTresorModel ntm = new NewNewTresorModel(CurrentUser, HostModel.SyncModel, setMountHint, setRmsHint, checkMaximumTresors,
                                                          ShowCloudBrowserForTresor, HostModel.IsDrmUser, CurrentUser.Global.CloudInfo.IsRmsEnabled,
                                                          !CurrentUser.UserSpecificData.DrmTurnedOffByUser, HostModel.EncryptedLinkManager);
            NewNewTresorDialog dialog = new NewNewTresorDialog
                                        {
                                            DataContext = ntm.NewNewTresorVM,
                                            HostWindow  = App.Current.MainWindow as IDialogHostWindow
                                        };
            // The dialog's view model raises its events on the dialog's own dispatcher.
            ntm.NewNewTresorVM.Dispatcher  = new WpfEventDispatcher(dialog.Dispatcher);
            ntm.NewNewTresorVM.CloseDialog = dialog.CloseDialog;

            // A locked folder fixes the dialog to synced mode on the given path and disables
            // browsing, mode switching and name editing.
            if (isLockedFolder)
            {
                dialog.syncedRadio.IsChecked                = true;
                ntm.NewNewTresorVM.IsFolderPathLocked       = true;
                ntm.NewNewTresorVM.IsBrowsable              = false;
                ntm.NewNewTresorVM.IsModeChangeAvailable    = false;
                ntm.NewNewTresorVM.IsTresorNameModify       = false;
                ntm.NewNewTresorVM.FolderPath               = path;
                ntm.NewNewTresorVM.InitialFolderPath        = path;
            }

            // The model is destroyed on every close. Only a true close parameter makes the handler
            // wait, up to Consts.ShutdownTimeout, for that to finish.
            dialog.ListenOnceAction("Closed", new Action<bool>(param =>
            {
                Task destroyTask = ntm.DestroyAsync();
                if (param)
                    destroyTask?.Wait(Consts.ShutdownTimeout);
            }));

            (App.Current.MainWindow as IDialogHostWindow).ShowModalDialog(dialog);

            // With autoCreate, the create command fires 200 ms later as if the user had pressed
            // it, using whatever the dialog holds then.
            if (autoCreate)
            {
                await Task.Delay(200);
                ntm.NewNewTresorVM.CreateTresorCommand.Execute(null);
            }
        }

        /// <summary>
        /// Returns false after informing the user when the tresor limit is reached or policy
        /// forbids creating tresors. With shouldCheck false, the first condition is always true, so
        /// the limit dialog is shown and false is returned.
        /// </summary>
        private async Task<bool> checkMaximumTresors(bool shouldCheck = true)
        {
            // Example: MaximumTresorCount 5 with 5 tresors gives 5 <= 5, so creation is blocked.
            // With 4 tresors it moves on to the policy check.
            if (!shouldCheck || (int)CurrentUser.Global.CloudInfo.MaximumTresorCount <= CurrentUser.TresorHolder.TresorDict.Count)
            {
                // Non-business subscriptions get an upgrade offer that can open the upgrade site;
                // business subscriptions get a plain error.
                if (CommonUtils.GetSubscriptionFromString(CurrentUser.Global.CloudInfo.SubscriptionInfo) != SubscriptionType.Business)
                {
                    if (await MessageBoxShows.ShowUpgradeToProDialog(
                        Smart.Format(Resources.Tresor_LimitReached, (int)CurrentUser.Global.CloudInfo.MaximumTresorCount),
                        Resources.Tresor_LimitReached_Upgrade,
                        Resources.MessageBox_Upgrade,
                        Resources.MessageBox_Later))
                        CommonUtils.NavigateToUpgradeSite(CurrentUser.Global, UpgradeMetricsType.UpgradeMetrics_TresorLimit);
                }
                else
                {
                    MessageBoxShows.ShowUnknownErrorDialog(
                        Smart.Format(Resources.Tresor_LimitReached, (int)CurrentUser.Global.CloudInfo.MaximumTresorCount),
                        Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                }
                return false;
            }

            if (!CurrentUser.Global.CloudInfo.IsAllowedToCreateTresors)
            {
                await MessageBoxShows.ShowUnknownErrorDialogAsync(Resources.Tresor_Create_PolicyConflict, Resources.MessageBox_OK,
                                                                  MessageBoxIconTypes.Error, false, Resources.Tresor_Create_PolicyConflictDesc);
                return false;
            }

            return true;
        }

        #region === On TresorVM command events ===
        /// <summary>
        /// Opens the share window directly at the send-by-email step for the tresor's existing
        /// link. The link is copied to the clipboard before the window appears. The share model is
        /// destroyed once the modal window has been closed.
        /// </summary>
        private async Task Tse_ShareLinkAsync(object sender)
        {
            var tvm = sender as TresorViewModel;
            if (tvm == null)
                return;

            ShareModel sm = new ShareModel(CurrentUser, HostModel.EncryptedLinkManager, tvm.Name, false, true);
            sm.ShareVM.CurrentShareState                             = ShareState.SendLinkInEmail;
            sm.ShareVM.SendLinkInEmailVM.LinkUrl                     = tvm.LinkUrl;
            sm.ShareVM.SendLinkInEmailVM.RelPath                     = tvm.Name;
            sm.ShareVM.SendLinkInEmailVM.IsOnEmailProvidersScreen    = false;
            sm.ShareVM.SendLinkInEmailVM.IsPasswordProtected         = tvm.LinkHasPassword;
            ShareWindow sharew = new ShareWindow
                                 {
                                     HostWindow  = App.Current.MainWindow as IDialogHostWindow,
                                     DataContext = sm.ShareVM
                                 };
            CommonUtils.ClipboardSetText(tvm.LinkUrl);
            sm.ShareVM.Dispatcher = new WpfEventDispatcher(sharew.Dispatcher);
            await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogAsync(sharew);
            await sm.DestroyAsync();
        }

        /// <summary>
        /// The sender is passed on even when the cast yields null.
        /// </summary>
        private void Tse_EditLinkCommand(object sender)
        {
            var tvm = sender as TresorViewModel;
            editTresorLink(tvm);
        }

        /// <summary>
        /// As with editing, a null cast result is passed straight to revokeTresorLink.
        /// </summary>
        private void Tse_RevokeLinkCommand(object sender)
        {
            var tvm = sender as TresorViewModel;
            revokeTresorLink(tvm);
        }

        /// <summary>
        /// Expects a tuple of tresor id and relative path; any other argument is ignored. The
        /// browser call is not awaited.
        /// </summary>
        private async Task OpenInWindowCommand(object arg)
        {
            var tpl = arg as Tuple<IRuntimeId, string>;
            if (tpl == null)
                return;

            OpenCloudBrowserAndSelectFileForTresor(tpl.Item1, tpl.Item2, FileType.File);
        }

        /// <summary>
        /// After confirmation, the disconnect runs through DoTaskAsync, and an error result shows a
        /// sync-off failure dialog. Cancelling or a non-TresorViewModel sender does nothing.
        /// </summary>
        private async Task Tse_DisconnectTresorCommand(object sender) 
        {
            if (sender is TresorViewModel) {
                var tvm = sender as TresorViewModel;
                if (await MessageBoxShows.ShowSomeQuestionDialogAsync(
                    Smart.Format(Resources.Tresor_DisconnectConfirm, tvm.Name), 
                    Resources.Tresor_Disconnect, 
                    Resources.MessageBox_Cancel)) 
                    if ((await this.DoTaskAsync(() => DisconnectTresorLong(tvm.Id, false))).IsError) 
                        MessageBoxShows.ShowUnknownErrorDialog(Resources.Tresor_SyncOffFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true);                    
            }
        }

        /// <summary>
        /// Invitations are excluded; the metric is logged before that check, even for rejected
        /// senders.
        /// </summary>
        private async Task Tse_LeaveTresorCommand(object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_LeaveTresor, false);
            if (sender is CommonTresorViewModel && !(sender is InvitationTresorViewModel)) 
            {
                if (await MessageBoxShows.ShowSomeQuestionDialogAsync(
                    Smart.Format(Resources.Tresor_LeaveConfirm, (sender as CommonTresorViewModel).Name),
                    Resources.Tresor_Leave,
                    Resources.MessageBox_Cancel,
                    MessageBoxIconTypes.Error,
                    Resources.Tresor_LeaveConfirmDescription))
                    leaveTresor(sender as CommonTresorViewModel);
            }
        }

        /// <summary>
        /// Invitations are excluded. An RMS-enabled tresor gets a three-choice dialog whose delete
        /// choice runs removeTresor through the supplied command. A true result removes protection
        /// instead, and any other result logs the cancel metric. Other tresors get a plain delete
        /// confirmation.
        /// </summary>
        private async Task Tse_DeleteTresorCommand(object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_DeleteTresor, false);
            if (sender is CommonTresorViewModel && !(sender is InvitationTresorViewModel)) 
                if (sender is TresorViewModel && (sender as TresorViewModel).IsRmsEnabled)
                {
                    var isNotDeleting = await MessageBoxShows.ShowLinkableDialog(
                    Smart.Format(Resources.Tresor_DeleteConfirm, (sender as CommonTresorViewModel).Name),
                    Resources.Tresor_DrmDeleteConfirm,
                    Resources.Tresor_DrmDeleteConfirm_RemoveProtection,
                    Resources.MessageBox_Cancel,
                    Resources.Tresor_DrmDeleteConfirm_Delete,
                    new DelegateCommand(a =>
                    {
                        UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_DRM_DeleteTresor_Delete, false);
                        removeTresor(sender as CommonTresorViewModel);
                    }),
                    true);
                    if (isNotDeleting)
                    {
                        UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_DRM_DeleteTresor_RemoveProtection, false);
                        removeProtection(sender as TresorViewModel);
                    }
                    else
                    {
                        UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_DRM_DeleteTresor_Cancel, false);
                    }
                }
                else
                {
                    if (await MessageBoxShows.ShowSomeQuestionDialogAsync(
                    Smart.Format(Resources.Tresor_DeleteConfirm, (sender as CommonTresorViewModel).Name),
                    Resources.Tresor_DeleteConfirmButton,
                    Resources.MessageBox_Cancel,
                    MessageBoxIconTypes.Warning,
                    Resources.Tresor_LeaveConfirmDescription))
                        removeTresor(sender as CommonTresorViewModel);
                }
        }

        /// <summary>
        /// Opens the current mount path in the shell when the folder exists. Otherwise
        /// solvePathNotFound gets a chance to repair the path, and if that reports failure the
        /// tresor's cloud browser is shown instead.
        /// </summary>
        private async Task Tse_OpenInExplorerCommand(object sender)
        {
            if (sender is TresorViewModel)
            {
                TresorViewModel tresor = sender as TresorViewModel;
                IRuntimeId tresorId = tresor.Id;
                string currentMountPath = await CurrentUser.TresorHolder.TresorDict[tresorId].GetMountPath();
                if (Directory.Exists(currentMountPath))
                    CommonUtils.ProcessStart(currentMountPath);
                else
                {
                    if (!await solvePathNotFound(sender as TresorViewModel, currentMountPath, IsMountedPath))
                        await ShowCloudBrowserForTresor(tresor.Name, tresorId, tresor.IsRmsEnabledButBroken, tresor.IsRmsEnabledButSettingPermission); 
                }
            }
        }

        /// <summary>
        /// The metric is recorded before the sender type is checked.
        /// </summary>
        private void Tse_RemoveProtectionCommand(object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_RemoveDrmProtection, false);
            if (!(sender is TresorViewModel))
                return;

            TresorViewModel tvm = sender as TresorViewModel;
            removeProtection(tvm);
        }
        #endregion
        #endregion
    }
}
