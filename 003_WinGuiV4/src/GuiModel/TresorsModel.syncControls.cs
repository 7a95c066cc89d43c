/*
 * Handles the commands raised from tresor, invitation and search-result rows: stopping selective
 * sync, starting and stopping sync, pinning, sync-now, leaving, invitations, sharing, name
 * filtering with file search, and some domain and contact refreshes. Each command handler gets the
 * row as an untyped sender, casts it to the view model it expects, and does nothing for other
 * types. Sync work goes through HostModel.SyncModel.TresorControllers, keyed by tresor Id, and
 * through the tresor objects in CurrentUser.TresorHolder. The search path shares the TresorsVM
 * filter text and list with the static FileSearcher.oldFileSearcher slot, which holds the running
 * search.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using SmartFormat;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WinGuiV4.Properties;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;

namespace WinGuiV4.GuiModel
{
    public partial class TresorsModel : DestroyableTaskGuard, ISelectedContentHost
    {
        #region TresorActions

        #region sync changes

        /// <summary>
        /// Turns a selectively synced tresor back into a fully synced one in two phases. First the
        /// tresor object resets its selective configuration. Only when that succeeds are the sync
        /// controller's configuration cleared and a full push started. Each failure shows the same
        /// dialog and stops, so the controller is never changed after a failed reset.
        /// </summary>
        private void DeleteSelectiveSync(Object sender)
        {
            TresorViewModel tvm = sender as TresorViewModel;
            if (tvm == null)
                return;

            // A restricted sync policy blocks the action. Basic subscriptions get an error dialog
            // with the basic-plan text, and every other subscription gets a warning.
            if (!CurrentUser.PolicyRestrictions[PolicyRestrictionType.Sync]) /////!!!! DONT USE canSync!!!! unless you change it!!!!!
            {
                if (CurrentUser.Global.CloudInfo.GetSubscription() == SubscriptionType.Basic)
                {
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.SyncPolicy_CannotSyncBasicHeader, Resources.MessageBox_OK, MessageBoxIconTypes.Error,
                        true, Resources.SyncPolicy_CannotSyncBasicBody);
                }
                else
                {
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.SyncPolicy_CannotSyncHeader, Resources.MessageBox_OK, MessageBoxIconTypes.Warning,
                        true, Resources.SyncPolicy_CannotSyncBody);
                }
                return;
            }

            // When sync is on, a controller for the Id is read directly and must lack a selective
            // configuration for the check to stop here. A tresor with sync off skips this check
            // and goes on to the reset.
            if (tvm.IsSyncOn && HostModel.SyncModel.TresorControllers[tvm.Id].SelectiveSyncConfiguration == null)
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.SelectiveSync_TresorIsNotSelectiveSynced, Resources.MessageBox_OK, MessageBoxIconTypes.Error,
                    true, "");
                return;
            }

            try
            {
                // The reset can report failure in two ways, as a returned error object or as a
                // thrown IGarrimexError. Both are handled the same: a dialog, then a log entry
                // with the error string.
                IGarrimexError resetError = CurrentUser.TresorHolder.TresorDict[tvm.Id].ResetSelectiveSync(CurrentUser.GlobalCanRunProvider);

                if (resetError.IsError)
                {
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.SelectiveSync_RemoveFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error,
                        true, "");
                    CurrentUser.Global.Log(true, "Failed to reset selective sync. " + resetError.ErrorString,
                        WinguiErrorCodes.SelectiveSyncError, LogSeverity.RuntimeError, resetError);
                    return;
                }
                else
                {
                    ToastManager.Instance.ShowToastNotification(Smart.Format(Resources.Toast_SelectiveSyncTurnedOff, tvm.Name), MessageBoxIconTypes.Success);
                }
            }
            catch (IGarrimexError e)
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.SelectiveSync_RemoveFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error,
                    true, "");
                CurrentUser.Global.Log(true, "Failed to reset selective sync. " + e.ErrorString,
                    WinguiErrorCodes.SelectiveSyncError, LogSeverity.RuntimeError, e);
                return;
            }
            catch (Exception e)
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.SelectiveSync_RemoveFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error,
                    true, "");
                CurrentUser.Global.Log(true, "Failed to reset selective sync.", e,
                    WinguiErrorCodes.SelectiveSyncError, LogSeverity.RuntimeError);
                return;
            }

            // Runs only after a successful reset. Clearing the controller's configuration, setting
            // MustPushAll and calling SyncNow makes the controller push the whole tresor under the
            // full configuration. The row flag is cleared even when no controller is registered,
            // and failures in this phase show the dialog without logging.
            try
            {
                if (HostModel.SyncModel.TresorControllers.ContainsKey(tvm.Id))
                {
                    HostModel.SyncModel.TresorControllers[tvm.Id].SelectiveSyncConfiguration = null;
                    HostModel.SyncModel.TresorControllers[tvm.Id].MustPushAll = true;
                    HostModel.SyncModel.TresorControllers[tvm.Id].SyncNow();
                }

                tvm.IsSelectivelySynced = false;
            }
            catch (Exception)
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.SelectiveSync_RemoveFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error,
                    true, "");
            }
        }
        /// <summary>
        /// Opens the cloud browser for the row, logging the metric even when the sender is not a
        /// tresor. For a tresor flagged as broken RMS, the browser call is awaited first and then a
        /// forced, user-requested RMS initialisation runs.
        /// </summary>
        private async Task CommandCloudBrowser(Object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_CloudBrowserScreen);
            var tvm = sender as TresorViewModel;
            if (tvm != null && !tvm.IsRmsEnabledButBroken)
            {
                await ShowCloudBrowserForTresor(tvm.Name, tvm.Id, tvm.IsRmsEnabledButBroken, tvm.IsRmsEnabledButSettingPermission, false, false);
            }
            else if (tvm != null && tvm.IsRmsEnabledButBroken)
            {
                await ShowCloudBrowserForTresor(tvm.Name, tvm.Id, tvm.IsRmsEnabledButBroken, tvm.IsRmsEnabledButSettingPermission, false, false);
                HostModel.RmsModel.CheckAndInitRms(userAsks: true, forced: true);
            }
        }
        /// <summary>
        /// Stops sync for a tresor. A null sender logs the sync-off metric without parameters and
        /// returns. Selectively synced tresors go to the selective sync command instead of the stop
        /// dialog. For the rest, the StopSyncWindow modal asks for confirmation, and cancelling
        /// returns before any metric is logged.
        /// </summary>
        private async Task CommandDisconnectSync(Object sender)
        {
            var tvm = sender as TresorViewModel;
            if (tvm == null)
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_SyncOff);
                return;
            }

            bool deleteLocalFiles = false;

            if (tvm.IsSelectivelySynced)
            {
                // The command receives a tuple of true and the original sender, and then decides
                // what to do with them itself.
                TresorsVM.SelectiveSyncCommand.Execute(new Tuple<bool, object>(true, sender));
                return;
            }

            if (!tvm.IsSelectivelySynced)
            {
                var nwnd = new StopSyncWindow()
                {
                    HostWindow = App.Current.MainWindow as IDialogHostWindow,
                    TresorName = tvm.Name,
                };
                var mm = await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogQuestionAsync(nwnd);
                if (!mm.IsTrue())
                {
                    return;
                }

                // IsChecked is a nullable bool, so an indeterminate checkbox (null) counts as not
                // deleting local files.
                deleteLocalFiles = nwnd.deleteCheck.IsChecked == true;
            }

            // The metric records the choice as "y" or "n". Because turnSyncOffAsync is not awaited
            // here, this command returns before the sync-off work finishes.
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_SyncOff, new Dictionary<string, string>() { { "deleteLocalFiles", deleteLocalFiles ? "y" : "n" } });

            turnSyncOffAsync(tvm, deleteLocalFiles, true);
        }
        /// <summary>
        /// Starts sync for a tresor row after the policy check. If a controller is already
        /// registered for the Id, the tresor is treated as disconnected: an error is shown, a
        /// disconnect runs, and the method returns without connecting. The user then has to start
        /// sync again, which takes the connect path once the controller is gone.
        /// </summary>
        private async void CommandSyncOn(object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_SyncOn);

            if (sender is TresorViewModel)
            {
                TresorViewModel tvm = sender as TresorViewModel;
                //connect not synced tresor
                
                if (!checkIfCanSyncPolicy(false)) return;

                // RMS tresors, whether working or broken, log an extra DRM metric on top of the
                // generic sync-on one.
                if (tvm.IsRmsEnabled || tvm.IsRmsEnabledButBroken)
                {
                    UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_DRM_TresorSyncOn);
                }

                if (HostModel.SyncModel.TresorControllers.ContainsKey(tvm.Id))
                {
                    //seems to be disconnected
                    MessageBoxShows.ShowUnknownErrorDialog(Resources.Tresor_SyncOnFailed, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true,
                        Resources.Tresor_SyncOnFailedDescription);

                    // Three delegates are passed. The work delegate sets TurningSyncOnOff and runs
                    // DisconnectTresorLong for the Id. Both follow-up delegates clear the flag, so
                    // whichever one runs, the row leaves its busy state.
                    await AsyncExtension.CallALongRunningProcess(() =>
                    {
                        tvm.TurningSyncOnOff = true;

                        DisconnectTresorLong(tvm.Id, false);

                    }, () =>
                    {
                        tvm.TurningSyncOnOff = false;
                    }, () =>
                    {
                        tvm.TurningSyncOnOff = false;
                    });
                    return;
                }

                await ConnectTresorWithNewTresorDialog(tvm, IsMountedPath, false);
            }
        }
        #endregion

        #region pin/unpin

        /// <summary>
        /// Pin and unpin pass tresor rows to OnPinTresor and OnUnpinTresor. Other sender types are
        /// ignored.
        /// </summary>
        private void CommandSetAlwaysOnline(Object sender)
        {
            if (sender is TresorViewModel)
            {
                TresorViewModel tvm = sender as TresorViewModel;
                OnPinTresor(tvm);
            }
        }
        private void CommandIsPinnedRemoved(Object sender)
        {
            if (sender is TresorViewModel)
            {
                TresorViewModel tvm = sender as TresorViewModel;
                OnUnpinTresor(tvm);
            }
        }
        #endregion

        #region sync now
        /// <summary>
        /// Marks the tresor's controller to push everything, then asks the sync model to sync only
        /// that tresor. It expects a controller to be registered for the row's Id.
        /// </summary>
        private void CommandSyncNow(Object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_SyncNow);
            if (sender is TresorViewModel)
            {
                HostModel.SyncModel.TresorControllers[(sender as TresorViewModel).Id].MustPushAll = true;
                HostModel.SyncModel.SyncOneTresorNow((sender as TresorViewModel).Id);
            }
        }

        /// <summary>
        /// Opens the activity view for the tresor by name and Id after logging the metric.
        /// </summary>
        private void CommandOpenActivityWallWindow(Object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_ActivityScreen);
            if (sender is TresorViewModel)
            {
                ShowActivitiesForTresor((sender as TresorViewModel).Name, (sender as TresorViewModel).Id);
            }
        }
        #endregion
        #endregion

        #region leave tresor
        /// <summary>
        /// Leaves a tresor the user was removed from, or one that was deleted. Invitation rows
        /// share the CommonTresorViewModel base but are excluded. leaveTresor runs only when the
        /// user confirms the warning, whose text has the tresor name formatted into it.
        /// </summary>
        private async Task CommandLeaveBecauseOfFireOrDeleteTresor(Object sender)
        {       
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_LeaveFiredOrDeletedTresor);
            if (sender is CommonTresorViewModel && !(sender is InvitationTresorViewModel))
            {
                bool ok = await MessageBoxShows.ShowSomeQuestionDialogAsync(Smart.Format(Resources.Tresor_FiredOrDeleted_LeaveConfirm, (sender as CommonTresorViewModel).Name),
                        Resources.Tresor_FiredOrDeleted_LeaveConfirmButton, Resources.MessageBox_Cancel, MessageBoxIconTypes.Warning, "");

                if (ok)
                {
                    leaveTresor(sender as CommonTresorViewModel);
                }
            }
        }
        #endregion

        #region invitation
        /// <summary>
        /// Accepting logs its metric only for invitation rows. Declining and the info command log
        /// theirs before the type check.
        /// </summary>
        private void CommandAcceptInvitation(Object sender)
        {
            if (sender is InvitationTresorViewModel)
            {
                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Invitation_Accept);
                AcceptTheInvitation((sender as InvitationTresorViewModel).Id);
            }
        }
        private void CommandDeclineInvitation(Object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Invitation_Decline);
            if (sender is InvitationTresorViewModel)
            {
                declinePendingInvitation(sender as InvitationTresorViewModel);
            }
        }
        /// <summary>
        /// Shows details for a pending invitation. The pending record is looked up by Id before
        /// branching. Expired or revoked invitations get an error dialog instead of the details
        /// window.
        /// </summary>
        private void CommandMoreInvitationInfo(Object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Invitation_Info);
            if (sender is InvitationTresorViewModel)
            { 
                var id = (sender as InvitationTresorViewModel).Id;
                var pending = CurrentUser.GetPendingTresorFromId(id);
                if ((sender as InvitationTresorViewModel).IsExpired || (sender as InvitationTresorViewModel).IsRevoked)
                {
                    // Revoked takes priority: an invitation that is both expired and revoked gives
                    // isExpired = true && !true = false, so the revoked error is shown.
                    bool isExpired = (sender as InvitationTresorViewModel).IsExpired && !(sender as InvitationTresorViewModel).IsRevoked;
                    expiredRevokedInvitationError(sender as InvitationTresorViewModel, isExpired);
                }
                else
                {
                    // In this branch the invitation is neither expired nor revoked, so the
                    // argument !IsExpired is always true here. The role is derived from the
                    // pending permission through ShareModel.
                    MoreInvitationInfoViewModel vm = new MoreInvitationInfoViewModel(pending.TresorName, pending.InviterName, pending.InviterEmail,
                        ShareModel.RoleFromPermission(pending.Permission), pending.ShareMessage, !(sender as InvitationTresorViewModel).IsExpired, pending.MembershipState);
                    var md = new MoreInvitationInfoWindow() { DataContext = vm, HostWindow = App.Current.MainWindow as WindowHost };
                    showMoreInvInner(md, sender as InvitationTresorViewModel);
                }
            }
        }
        #endregion
        #region share
        /// <summary>
        /// The three share commands differ only in the window they open: the members window, the
        /// share window with false, and the share window with true for the link variant. All of
        /// them log the same share-screen metric.
        /// </summary>
        private void CommandShareFile(Object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_ShareScreen);
            if (sender is CommonTresorViewModel)
            {
                IRuntimeId id = (sender as CommonTresorViewModel).Id;
                ShowMembersWindowForTresor(id);
            }
        }
        private void CommandShareFileTrue(Object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_ShareScreen);
            if (sender is CommonTresorViewModel)
            {
                IRuntimeId id = (sender as CommonTresorViewModel).Id;
                ShowShareForTresor(id, false);
            }
        }
        private void CommandShareFileGetLink(Object sender)
        {
            UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_Tresor_ShareScreen);
            if (sender is CommonTresorViewModel)
            {
                IRuntimeId id = (sender as CommonTresorViewModel).Id;
                ShowShareForTresor(id, true);
            }
        }
        /// <summary>
        /// Copies the tresor's path link, awaiting CopyTresorPathLink. Non-tresor senders do
        /// nothing.
        /// </summary>
        private async void CommandCopyTresorPathLink(Object sender)
        {
            if (sender is CommonTresorViewModel)
            {
                IRuntimeId id = (sender as CommonTresorViewModel).Id;
                await CopyTresorPathLink(id);
            }
        }

        #endregion

        /// <summary>
        /// Runs the file search command with no argument each time the search text changes.
        /// </summary>
        private void IldSearchTextChanged()
        {
           TresorsVM.FileSearchCommand.Execute(null);
        }
        /// <summary>
        /// Filters the tresor list by name and starts a file search. Any previous searcher is
        /// destroyed and cleared first, so only the searcher in the static slot stays active. A
        /// leading '!' inverts the match, so "!tax" searches for "tax" with invertSelection true.
        /// </summary>
        private void CommandHandleSearch(Object arg)
        {
            if (FileSearcher.oldFileSearcher != null)
            {
                FileSearcher.oldFileSearcher.DestroyAsync();
                FileSearcher.oldFileSearcher = null;
            }

            var st = TresorsVM.TresorNameFilter;
            bool invertSelection = false;
            // A filter of only "!" leaves st empty with the inversion on. NarrowByName then shows
            // every tresor, and a searcher still starts with the empty fragment.
            if (!string.IsNullOrEmpty(TresorsVM.TresorNameFilter) && TresorsVM.TresorNameFilter.First() == '!')
            {
                st = TresorsVM.TresorNameFilter.Substring(1);
                invertSelection = true;
            }
            else if (string.IsNullOrEmpty(TresorsVM.TresorNameFilter))
            {
                // An empty filter removes all file-search rows and shows all tresors without
                // starting a search. The ToList snapshot lets rows be removed from the list that
                // is being looped over.
                foreach (var old in TresorsVM.TresorList.OfType<FileSearchResultViewModel>().ToList())
                    TresorsVM.TresorList.Remove(old);
                NarrowByName(TresorsVM.TresorList, st, false);
                return;
            }

            NarrowByName(TresorsVM.TresorList, st, invertSelection);
            FileSearcher fs = FileSearcher.oldFileSearcher = new FileSearcher(this, CurrentUser);
            fs.LazySearchFragment(st, invertSelection);
        }

        /// <summary>
        /// Shows only the entries whose name holds the search text (inverted: does not), a tresor's match marked in its Highlights;
        /// an empty text shows them all. The file search's results stay.
        /// </summary>
        internal static void NarrowByName(IEnumerable<CommonTresorViewModel> entries, string fragment, bool invertSelection)
        {
            // File-search rows are never narrowed. For fragment "doc" and name "My Docs", at is 3,
            // so FilteredOut is false and Highlights becomes ["Doc"], keeping the name's own
            // casing. With the selection inverted, the same row is filtered out and gets no
            // highlight.
            foreach (var entry in entries.Where(x => !(x is FileSearchResultViewModel)))
            {
                // A null name is matched as an empty string, giving -1 (no match). An empty
                // fragment also gives -1, and every row stays visible.
                int at = string.IsNullOrEmpty(fragment) ? -1 : (entry.Name ?? "").IndexOf(fragment, StringComparison.CurrentCultureIgnoreCase);
                entry.FilteredOut = !string.IsNullOrEmpty(fragment) && (at >= 0) == invertSelection;
                if (entry is TresorViewModel)
                    ((TresorViewModel)entry).Highlights = at >= 0 && !invertSelection ? new List<string> { entry.Name.Substring(at, fragment.Length) } : new List<string>();
            }
        }
        
        /// <summary>
        /// Brings the main window to the front before the forced, user-requested RMS
        /// initialisation.
        /// </summary>
        private void showWindowAndInitRms()
        {
            App.Current.MainWindow.ShowWindow();
            App.Current.MainWindow.Activate();
            HostModel.RmsModel.CheckAndInitRms(userAsks: true, forced: true);
        }
        /// <summary>
        /// Calls the host's suspend-state handler as if the system had resumed, which restarts
        /// sync, then logs a critical entry saying the start was forced.
        /// </summary>
        private void forceResumeSync()
        {
            HostModel.ComputerStatusChecker_SuspendStateChanged(isResumed: true);
            CurrentUser.Global.Log(true, "Sync had to be force-started because system was not resumed from sleep properly.",
                WinguiErrorCodes.LocalError, LogSeverity.Critical, null);
        }

        /// <summary>
        /// Refreshes only the current user's domain state
        /// </summary>
        private void refreshMyDomainStatus()
        {
            // A returned error is rethrown so that both error kinds reach the same IGarrimexError
            // catch. Failures are only logged and never shown to the user.
            try
            {
                var m = CurrentUser.DomainHandler.RefreshMyStatus(GlobalCanRunProvider);
                if (m.IsError)
                    throw m;
            }
            catch (IGarrimexError e)
            {
                CurrentUser.Global.Log(true, "Failed to refresh domain status. " + e.Message,
                    WinguiErrorCodes.DomainError, LogSeverity.RuntimeError, e);
            }
            catch (Exception e)
            {
                CurrentUser.Global.Log(true, "Failed to refresh domain status.", e,
                    WinguiErrorCodes.DomainError, LogSeverity.RuntimeError);
            }
        }

        /// <summary>
        /// Blocks the calling thread while the cloud reports the domain join as requested, forcing
        /// a cloud info refresh with the accepteddomaininvitation command on each pass. ac reaches
        /// 61 on the 61st refresh, which breaks before sleeping. That gives at most 61 refreshes
        /// and 60 ten-second sleeps, about ten minutes.
        /// </summary>
        private void waitWhileDomainJoinRequested()
        {
            int ac = 0;
            do
            {
                HostModel.GetCloudInfo(forceRefresh: true, onCloudCommand: "accepteddomaininvitation", directReturn: true);
                if (++ac > 60) break;

                System.Threading.Thread.Sleep(10000);
            } while (App.Current.Global.CloudInfo.DomainStatus == DomainStatus.AcceptedJoinRequested);
        }

        /// <summary>
        /// Refreshes the contacts and then reads them under the user handler's read lock. A failed
        /// refresh, whether returned or thrown, is logged but does not stop the read, so the
        /// contacts already known are returned. A non-IGarrimexError exception is logged and leaves
        /// ermess null.
        /// </summary>
        private async Task<IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<ContactState, AUserInfo>>>> refreshAndGetContacts()
        {
            IGarrimexError ermess = null;
            try
            {
                ermess = CurrentUser.ExecuteRefreshContacts();
            }
            catch (IGarrimexError e)
            {
                ermess = e;
            }
            catch (Exception e)
            {
                CurrentUser.Global.Log(true, "Failed to refresh contacts!" , e,
                    WinguiErrorCodes.UserListError, LogSeverity.RuntimeError);
            }

            if (ermess != null && ermess.IsError)
            {
                CurrentUser.Global.Log(true, "Failed to refresh contacts: " + ermess.ErrorString,
                    WinguiErrorCodes.UserListError, LogSeverity.RuntimeError);
            }

            var m = await CurrentUser.UserHandler.ReadLockActionAsync(rl =>
            {
                return rl.GetContacts();
            });

            return m.Items;
        }

        /// <summary>
        /// Groups the name, full path, invitee list and role for creating a tresor. Copying this
        /// struct copies the reference to Invites, so all copies share one list.
        /// </summary>
        struct TresorCreateHint
        {
            public String Name { get; set; }
            public String FullPath { get; set; }
            public List<String> Invites { get; set; }
            public Roles InvitingRole { get; set; }
        }
    }
}
