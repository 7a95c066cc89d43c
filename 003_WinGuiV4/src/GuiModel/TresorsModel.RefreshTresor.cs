/*
 * Brings one tresor's view model in line with freshly reported state such as name, size, pin,
 * mount and RMS flags, and loads its backing model on first sight. Invitation placeholders and
 * tresors missing from CurrentUser.TresorHolder.TresorDict are dropped and rebuilt through
 * CreateNewReadyTresor. Migrating placeholders, and any other non-TresorViewModel, are swapped in
 * mixedTresorDict for a plain TresorViewModel and disposed. The remaining steps work through
 * shared dictionaries keyed by tresorId or uniqueId (mixedTresorDict, TresorDict,
 * drmCreatedTresors, drmCreatedTresorEvents, acceptedInvitationList) before the local mount state
 * is updated last.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

using WinGuiV4.Windows;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Properties;

namespace WinGuiV4.GuiModel
{
    public partial class TresorsModel : DestroyableTaskGuard, ISelectedContentHost
    {
        #region Refresh Tresor

        /// <summary>
        /// Returns early only in the invitation and missing-model cases; otherwise every path ends
        /// in UpdateLocalStateForTresor. When the view model is replaced, only the local
        /// guiReadyTresor is reassigned, so later steps act on the replacement while the caller's
        /// reference still points at the disposed one.
        /// </summary>
        private async Task RefreshTresorAsync(IRuntimeId tresorId, bool isRmsEnabled, string displayName, ulong sizeInBytes, bool isMounted, string mountedPath, bool isPinned, string uniqueId, CommonTresorViewModel guiReadyTresor)
        {
            if (!isMounted)
            {
                mountedPath = null; // if it is not mounted, we can forget the mountedPath!
            }

            // Flags the stored view model as loaded before any branch below may replace or remove
            // it.
            if(mixedTresorDict[tresorId] is TresorViewModel)
            {
                (mixedTresorDict[tresorId] as TresorViewModel).IsLoaded = true;
            }

            // The stored entry is removed and disposed before RefreshVMTresorList runs, so the
            // refreshed list no longer contains it; CreateNewReadyTresor then builds a new view
            // model under the same id.
            if (guiReadyTresor is InvitationTresorViewModel)
            {
                var invitationTresor = mixedTresorDict[tresorId];
                mixedTresorDict.Remove(tresorId);
                invitationTresor.Dispose();
                RefreshVMTresorList(false);
                await CreateNewReadyTresor(tresorId);
                return;
            }
            else if (guiReadyTresor is MigratingTresorViewModel)
            {
                //this should normally never happen, but just in case do some show something stable.
                CurrentUser.Global.Log(true, "Fura, a migrating tresor went into loaded state! Trying to show some consistent image...", WinguiErrorCodes.TresorMigrationError, LogSeverity.Critical, null);
                // The replacement keeps the old fields through CopyInto, then overrides icon,
                // alert overlay and the migrating state text so the tresor is visibly in error.
                showMigrationError(guiReadyTresor.Id, WinZenlavoError.CreateUnknownError("Migration failed after start migration finished successfully."));
                TresorViewModel errorInvitation = new TresorViewModel(guiReadyTresor.Name, TresorsVM, tresorId, isMounted, CurrentUser.PolicyRestrictions[PolicyRestrictionType.Sync],
                                                      CurrentUser.PolicyRestrictions[PolicyRestrictionType.SharePublic]);
                guiReadyTresor.CopyInto(errorInvitation);

                errorInvitation.IconType = TresorIconTypes.Init;
                errorInvitation.Overlay = TresorIconOverlayTypes.Alert;

                errorInvitation.InSpecialState = true;
                errorInvitation.StateString = Resources.Tresor_Migrating;

                // Enable the loaded VM to use later.
                errorInvitation.Enabled = true;
                
                mixedTresorDict[tresorId] = errorInvitation; // replace old vm with the new one.
                guiReadyTresor.Dispose(); // no one use it anymore!

                guiReadyTresor = null;
                guiReadyTresor = errorInvitation;

                // A null entry makes the following "not loaded yet" branch load the backing model;
                // without it the tresor would fall into the branch that removes and recreates it.
                if (!CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId))
                {
                    CurrentUser.TresorHolder.TresorDict.Add(tresorId, null);
                }
            }

            // when the tresor model is not loaded yet, load it
            if (CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId)
                && CurrentUser.TresorHolder.TresorDict[tresorId] == null)
            {
                // Special-state visuals are cleared before loading so the tresor shows as a normal
                // one.
                guiReadyTresor.IconType = TresorIconTypes.Default;
                guiReadyTresor.Overlay = TresorIconOverlayTypes.None;
                guiReadyTresor.InSpecialState = false;
                guiReadyTresor.StateString = "";
                if (guiReadyTresor is TresorViewModel && isRmsEnabled)
                {
                    ((TresorViewModel)guiReadyTresor).IsRmsEnabled = true;
                }
                // When no proxy comes back the entry is set to null again, so a later refresh
                // enters this branch once more and retries the load.
                ITresorTransactions tresorProxy = await getNewLoadedTresor2(tresorId);
                if (tresorProxy != null)
                {
                    NewTresorModel newTresorModel = new NewTresorModel(tresorProxy, CurrentUser, tresorId);
                    CurrentUser.TresorHolder.TresorDict[tresorId] = newTresorModel;

                    // The tuple returned by LoadHasLink is handed to LoadLinkInfo in the order
                    // Item2, Item3, Item1; link info is applied only to TresorViewModel instances.
                    var linkinfo = await newTresorModel.LoadHasLink();
                    var guiTvm = guiReadyTresor as TresorViewModel;
                    if (linkinfo != null && guiTvm != null)
                    {
                        guiTvm.LoadLinkInfo(linkinfo.Item2, linkinfo.Item3, linkinfo.Item1);
                    }

                }
                else
                {
                    CurrentUser.TresorHolder.TresorDict[tresorId] = null;
                }

                // Member state is refreshed whether or not the backing model could be loaded.
                await upadateTresorMemberState(guiReadyTresor, tresorId);
            }
            else if (!CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId))
            {
                // The view model is removed from both mixedTresorDict and the visible list before
                // being rebuilt, so no stale copy stays displayed.
                mixedTresorDict.Remove(tresorId);
                TresorsVM.TresorList.Remove(guiReadyTresor);
                await CreateNewReadyTresor(tresorId);
                return;
            }
            // Highlights are replaced with an empty list only when the display name changes and
            // there is at least one highlight.
            if (guiReadyTresor.Name != displayName && guiReadyTresor is TresorViewModel && ((TresorViewModel)guiReadyTresor).Highlights != null && ((TresorViewModel)guiReadyTresor).Highlights.Count > 0)
            {
                ((TresorViewModel)guiReadyTresor).Highlights = new List<string>();
            }
            guiReadyTresor.Name = displayName;
            // The owner is looked up only while it is still unknown, not on every refresh.
            if (guiReadyTresor.Owner == null)
            {
                await updateOwnerForTresor(guiReadyTresor, tresorId);
            }
            // Any exception here is swallowed, including a null backing model in TresorDict,
            // leaving IsSelectivelySynced at its previous value.
            try
            {
                bool isSelectivelySynced;
                if (guiReadyTresor is TresorViewModel && CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId))
                {
                    var guiTvm = guiReadyTresor as TresorViewModel;
                    isSelectivelySynced = await CurrentUser.TresorHolder.TresorDict[tresorId].IsSelectivelySynced();
                    guiTvm.IsSelectivelySynced = isSelectivelySynced;
                }
            }
            catch (Exception)
            {
            }

            // A Ready DRM tresor passes through StartReinitDrm to Started, its backing model is
            // refreshed, and the special state set at the start is cleared again on the entry in
            // mixedTresorDict. The entry itself is removed through DoTaskAsync instead of inline.
            if (drmCreatedTresors.ContainsKey(uniqueId))
            {
                if (drmCreatedTresors[uniqueId] == TresorDrmStates.Ready && CurrentUser.TresorHolder.TresorDict[tresorId] != null)
                {
                    drmCreatedTresors[uniqueId] = TresorDrmStates.StartReinitDrm;
                    guiReadyTresor.InSpecialState = true;
                    guiReadyTresor.StateString = Resources.Tresor_State_DrmActivating;
                    drmCreatedTresors[uniqueId] = TresorDrmStates.Started;
                    CurrentUser.TresorHolder.TresorDict[tresorId].RefreshTresor();
                    mixedTresorDict[tresorId].InSpecialState = false;
                    mixedTresorDict[tresorId].StateString = "";
                    DoTaskAsync(() =>
                    {
                        drmCreatedTresors.Remove(uniqueId);
                    });
                }
            }

            // After this block guiReadyTresor is always a TresorViewModel, which the direct casts
            // further down depend on. The replacement is built as unmounted with RMS and sync
            // flags off.
            if (!(guiReadyTresor is TresorViewModel))
            {
                CurrentUser.Global.Log(true, "Loaded tresor is not TresorViewModel! It was " + guiReadyTresor.GetType().FullName, WinguiErrorCodes.MainModelError, LogSeverity.Critical, null);
                TresorViewModel errorInvitation = new TresorViewModel(guiReadyTresor.Name, TresorsVM, tresorId, false, CurrentUser.PolicyRestrictions[PolicyRestrictionType.Sync],
                                                      CurrentUser.PolicyRestrictions[PolicyRestrictionType.SharePublic]);
                guiReadyTresor.CopyInto(errorInvitation);

                errorInvitation.IconType = TresorIconTypes.Default;
                errorInvitation.Overlay = TresorIconOverlayTypes.None;

                errorInvitation.IsRmsEnabled = errorInvitation.IsRmsEnabledButBroken = errorInvitation.IsRmsEnabledButSettingPermission = false;
                errorInvitation.IsSyncEnabled = false;
                errorInvitation.IsSyncOn = false;
                errorInvitation.InSpecialState = false;
                errorInvitation.StateString = "";
                errorInvitation.Enabled = true;
                mixedTresorDict[tresorId] = errorInvitation; // replace old vm with the new one.
                guiReadyTresor.Dispose(); // no one use it anymore!

                guiReadyTresor = null;
                guiReadyTresor = errorInvitation;

            }

            // These null checks come after earlier uses of TresorHolder.TresorDict, so they only
            // guard the steps that follow.
            if (CurrentUser.TresorHolder == null || CurrentUser.TresorHolder.TresorDict == null)
            {
                return;
            }
            // Tresors with a loaded model and no pending DRM entry go through the usual mount hint
            // check. DRM-pending ones only auto-connect when sync is off, the state is Started,
            // RMS is enabled, askMountHint yields a path and the tresor is not mounted yet.
            if (CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId)
                && CurrentUser.TresorHolder.TresorDict[tresorId] != null && !drmCreatedTresors.ContainsKey(uniqueId))
            {
                await checkMountHintAndMountIfNeeded(guiReadyTresor, tresorId);
            }
            else if (CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId)
                && CurrentUser.TresorHolder.TresorDict[tresorId] != null && drmCreatedTresors.ContainsKey(uniqueId))
            {
                guiReadyTresor.IconType = TresorIconTypes.Default;

                string syncWithPath = null;
                if (!((TresorViewModel)guiReadyTresor).IsSyncOn
                    && drmCreatedTresors[uniqueId] == TresorDrmStates.Started && isRmsEnabled)
                {
                    syncWithPath = askMountHint(tresorId);
                    if (syncWithPath != null)
                    {
                        guiReadyTresor.InSpecialState = true;
                        guiReadyTresor.StateString = Resources.Tresor_State_SyncOnProgressRms;

                        guiReadyTresor.IconType = TresorIconTypes.Default;
                        bool isMountedNow = await CurrentUser.TresorHolder.TresorDict[tresorId].IsMounted;
                        if (!isMountedNow)
                        {
                            // The connection is started without awaiting it.
                            ConnectTresorAsync(((TresorViewModel)guiReadyTresor).Id, syncWithPath, false);
                        }
                    }

                    // The path is cleared after use so it does not persist beyond this block.
                    syncWithPath = null;
                }

            }

            try
            {

                // Runs on the first refresh after an invitation was accepted, while its flag is
                // still false. The background loop checks every second until the tresor is no
                // longer in selectivLoadingReadyTresors and has a TresorDict entry. Setting the
                // flag to true keeps the browser and connect dialog from opening again.
                if (acceptedInvitationList.ContainsKey(uniqueId) && !acceptedInvitationList[uniqueId])
                {
                    TresorsVM.ReSort();
                    AsyncExtension.CallALongRunningProcess(() =>
                    {
                        while (CloudBrowser.selectivLoadingReadyTresors.ContainsKey(tresorId) || !CurrentUser.TresorHolder.TresorDict.ContainsKey(tresorId))
                        {
                            Thread.Sleep(1000);
                        }
                    });

                    ShowCloudBrowserForTresor(displayName, tresorId, false, false, false, false);
                    ConnectTresorWithNewTresorDialog(guiReadyTresor as TresorViewModel, IsMountedPath, true);
                    acceptedInvitationList[uniqueId] = true;
                }
            }
            catch
            {

            }

            /// Set Rms Icon State
            try
            {
                // A null entry in drmCreatedTresorEvents means no ready-user subscription exists
                // yet. Storing the returned list makes later refreshes take the else-if branch,
                // which only reasserts the permission-setting state.
                if (isRmsEnabled && drmCreatedTresorEvents.ContainsKey(uniqueId) && drmCreatedTresorEvents[uniqueId] == null)
                {
                    try
                    {
                        if (acceptedInvitationList.ContainsKey(uniqueId))
                        {
                            acceptedInvitationList.Remove(uniqueId);
                            // The accepted invitation entry is dropped here. When DRM did not
                            // initialize, the full-reinstall tooltip is disabled and a balloon
                            // reports that RMS is not ready.
                            if (HostModel.RmsModel.IsDrmInitializedSuccessfully == false)
                            {

                                HostModel.DrmFullReinstallToolTipEnabled = false;
                                HostModel.RaiseDrmStatusChanged();
                                NotifyIconManager.Instance.ShowBalloonTip(Resources.RmsModel_RmsNotReady_BalloonHeader, Resources.RmsModel_RmsNotReady_BalloonBody, DisplayRmsError);
                            }
                        }
                    }
                    catch {

                    }
                    // Local copies of the dictionary reference and key are used when storing the
                    // subscription result after the await.
                    Dictionary<string, List<IConnection>> rmsCreatedTresorEvent = drmCreatedTresorEvents;
                    string rmsTresor = uniqueId;
                    List<IConnection> readyUserList = await CurrentUser.TresorHolder.TresorDict[tresorId].OnReadyUserListChanged(() =>
                    {
                        readyTresor_ReadyUserListChanged(tresorId, false);
                    });

                    rmsCreatedTresorEvent[rmsTresor] = readyUserList;
                    // The handler is called directly once with true after subscribing, while the
                    // callback registered above passes false.
                    readyTresor_ReadyUserListChanged(tresorId, true);
                    startPollingUpdateRmsTask(tresorId, uniqueId);
                    if (guiReadyTresor is TresorViewModel)
                    {
                        ((TresorViewModel)guiReadyTresor).SettingPermissionInTime = true;
                        guiReadyTresor.InSpecialState = true;
                        guiReadyTresor.ElevatedStateSecurity = true;
                        guiReadyTresor.StateString = Resources.Tresor_State_RmsPermissionSetting;
                    }
                }
                else if (isRmsEnabled && drmCreatedTresorEvents.ContainsKey(uniqueId))
                {
                    guiReadyTresor.InSpecialState = true;
                    guiReadyTresor.ElevatedStateSecurity = true;
                    guiReadyTresor.StateString = Resources.Tresor_State_RmsPermissionSetting;
                }
            }
            catch
            {

            }

            // Size, pin and RMS flags are applied only to TresorViewModel instances, which the
            // earlier replacement guarantees.
            if (guiReadyTresor is TresorViewModel)
            {
                ((TresorViewModel)guiReadyTresor).SizeInBytes = sizeInBytes;


                // The old pin state is compared first so that a resort is queued on the GUI thread
                // only when the pin actually changed.
                bool pinChanged = ((TresorViewModel)guiReadyTresor).IsPinned != isPinned;
                ((TresorViewModel)guiReadyTresor).IsPinned = isPinned;
                if (pinChanged)
                {
                    RunOnGui(TresorsVM.DelayedReSort); // isPinned change, so probably order should be therefore changed.
                }

                ((TresorViewModel)guiReadyTresor).IsRmsEnabled = isRmsEnabled;
                // The broken flag mirrors whether the RMS model initialized successfully, and is
                // only set for RMS-enabled tresors.
                if (isRmsEnabled)
                {
                    ((TresorViewModel)guiReadyTresor).IsRmsEnabledButBroken = !HostModel.RmsModel.IsDrmInitializedSuccessfully;
                }
               
            }
            // Any RMS-enabled tresor marks the user as a DRM user; this step never sets the flag
            // back to false.
            if (isRmsEnabled)
            {
                HostModel.IsDrmUser = isRmsEnabled;
                HostModel.RmsModel.CheckAndInitRms(false);
            }

            // The flag is consumed once so the member state is not reloaded on every refresh.
            if (guiReadyTresor.ShouldRefreshMembers)
            {
                await upadateTresorMemberState(guiReadyTresor, tresorId);
                guiReadyTresor.ShouldRefreshMembers = false;
            }
            // mountedPath is already null here for tresors that are not mounted.
            await UpdateLocalStateForTresor(true, tresorId, mountedPath, isMounted);
            
        }

        #endregion
    }
}
