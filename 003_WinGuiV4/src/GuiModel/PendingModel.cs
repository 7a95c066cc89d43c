/*
 * Builds and keeps current a list of pending items: tresors waiting for this user, invitations
 * this user sent that are still open, and business invitations for the domain. The constructor
 * wires the view model's commands and a selection handler, then subscribes to NewInvitation and
 * PendingCountChanged; both events end in countEverything, which rebuilds the whole list.
 * countEverything collects fresh view models into a local list and swaps them into PendingItems at
 * the end. CountPendingItems is a static variant that returns only the three counts without
 * building view models. Dispose detaches both subscriptions and clears the view model on the
 * dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DotNetApiInterface;
using SmartFormat;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using WinGuiV4.Windows.SelectedContents;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// Hosts selected content for an AdditionalContentSwitcher; through GetSelectedContent and
    /// SelectionChanged it exposes only PendingMemberViewModel selections, never tresor or business
    /// items.
    /// </summary>
    public class PendingModel : DestroyableTaskGuard, ISelectedContentHost
    {
        public PendingViewModel PendingVM { get; set; }

        UserSpecificObjects CurrentUser = null;
        AdditionalContentSwitcher selectedSwitcher = null;

        TresorsModel TresorsModel;

        /// <summary>
        /// Starts false, so the first PendingCountChanged notification only sets it and refreshes
        /// nothing; every later notification rebuilds the list.
        /// </summary>
        bool pendingCountChanged = false;

        /// <summary>
        /// invitationAction receives the TresorId of a clicked pending tresor; goToTresorView is
        /// called by ShareATresorCommand; tresorsModel supplies the NewInvitation event.
        /// </summary>
        public PendingModel(UserSpecificObjects currentUser, Action<IRuntimeId> invitationAction, AdditionalContentSwitcher contentSwitcher, Action goToTresorView, TresorsModel tresorsModel):base(true)
        {
            CurrentUser = currentUser;
            selectedSwitcher = contentSwitcher;

            this.TresorsModel = tresorsModel;

            PendingVM = new PendingViewModel();               
            PendingVM.InvitationCommand = new DelegateCommand((arg) =>
            {
                // Commands receive the bound item as arg; any other type, including null, is
                // ignored.
                if (!(arg is PendingTresorViewModel invitation))
                    return;

                invitationAction?.Invoke(invitation.TresorId);
            });

            PendingVM.ShareATresorCommand = new DelegateCommand((arg)=>
            {
                goToTresorView?.Invoke();
            });

            PendingVM.RemovePendingMemberCommand = new AsyncDelegateCommand(async (arg) =>
            {
                if (!(arg is PendingMemberViewModel pendingMember))
                    return;

                // The member's GUI name and tresor name are formatted into the confirmation text;
                // only a true answer goes on to remove the member.
                var dialogRet = await MessageBoxShows.ShowSomeQuestionDialogAsync(
                    Smart.Format(Properties.Resources.Users_RemovePendingConfirmal, pendingMember.GuiName, pendingMember.TresorName)
                    , Properties.Resources.ELC_Link_Revoke, Properties.Resources.MessageBox_Cancel);

                if (dialogRet)
                {
                    // Starts as a no-error value and is replaced by either the call's own result
                    // or the caught error, so the check below sees exactly one outcome.
                    IGarrimexError remRet = WinZenlavoError.CreateNoError();

                    // DoTaskAsync yields a task whose result is itself a task; the second await
                    // waits for the inner lambda, so remRet is final before it is inspected.
                    await await DoTaskAsync(async () =>
                    {
                        //GARRIMEXV3-5039: wrap with try catch
                        try
                        {
                            // The tresor is looked up by the pending member's TresorId and the
                            // invitation is revoked by email; errors of the library's error type
                            // become remRet directly.
                            remRet = await CurrentUser.TresorHolder.TresorDict[pendingMember.TresorId].RemovePendingUser(pendingMember.Email);
                        }
                        catch (IGarrimexError ex)
                        {
                            remRet = ex;
                        }
                        catch (Exception ex)
                        {
                            // Other exceptions are logged with the exception and turned into an
                            // unknown error, which is then logged once more and shown by the error
                            // branch below.
                            CurrentUser.Global.Log(true, "Failed to remove user!", ex, WinguiErrorCodes.RemoveUserError, DotNetApiInterface.Enums.LogSeverity.Error);
                            remRet = WinZenlavoError.CreateUnknownError("unknown");
                        }
                    }
                    );

                    if (remRet.IsError)
                    {
                        CurrentUser.Global.Log(true, "Failed to remove user! " + remRet.ErrorString, WinguiErrorCodes.RemoveUserError,
                            DotNetApiInterface.Enums.LogSeverity.Error, remRet);
                        MessageBoxShows.ShowUnknownErrorDialog(Properties.Resources.Users_FailedToRemove);
                    }
                    else
                    {
                        // On success a toast names the member, the selected content is replaced by
                        // a new GlobalSelectedPending bound to PendingVM, the user's pending count
                        // is updated, and the list is rebuilt.
                        ToastManager.Instance.ShowToastNotification(Smart.Format(Properties.Resources.Toast_UserRemove, pendingMember.GuiName));

                        selectedSwitcher.ChangeSelected(new GlobalSelectedPending()
                        {
                            DataContext = PendingVM
                        });

                        CurrentUser.UpdatePendingCount();

                        // countEverything is started without being awaited, so the command can
                        // finish before the list shows the removal.
                        countEverything();
                    }
                }
            });

            // On every change of SelectedPendingItem all member and tresor items are deselected
            // first; only a PendingMemberViewModel is then marked and announced, so picking a
            // tresor item leaves nothing selected and raises no event.
            PendingVM.OnDangerousPropertyChanged(x => x.SelectedPendingItem, () =>
            {
                foreach (var item in PendingVM.PendingItems)
                {
                    if (item is PendingMemberViewModelBase)
                    {
                        (item as PendingMemberViewModelBase).IsSelected = false;
                    }
                    if (item is PendingTresorViewModel)
                    {
                        (item as PendingTresorViewModel).IsSelected = false;
                    }
                }

                if (PendingVM.SelectedPendingItem is PendingMemberViewModel)
                {
                    (PendingVM.SelectedPendingItem as PendingMemberViewModel).IsSelected = true;

                    SelectionChanged?.Invoke(PendingVM.SelectedPendingItem as PendingMemberViewModel);
                }

            });
                        

            // Initial fill; it is not awaited, so the constructor returns while IsLoading may
            // still be true.
            countEverything();

            this.TresorsModel.NewInvitation += NewInvitation;

            CurrentUser.PendingCountChanged += CurrentUser_PendingCountChanged;
        }

        void CurrentUser_PendingCountChanged(Tuple<int, int, int> obj)
        {
            if (pendingCountChanged)
            {
                // Dispatcher.Invoke makes the raising thread wait, but the async lambda returns at
                // its first await; the try inside catches failures that happen after that point.
                RunOnGuiBlock(async () =>
                {
                    try
                    {
                        await countEverything();
                    }
                    catch (Exception ex)
                    {
                        CurrentUser?.Global.Log(true, "Failed to refresh pending items!", ex, WinguiErrorCodes.PendingError, DotNetApiInterface.Enums.LogSeverity.Error);
                    }
                });
            }
            else
            {
                pendingCountChanged = true;
                return;
            }
        }


        // Returns the number of pending tresor, invitation and business invitation items. Thread safe.
        public static async Task<Tuple<int, int, int>> CountPendingItems(UserSpecificObjects CurrentUser)
        {
            // Each of the three counts is taken in its own try, so a failure is logged and leaves
            // only that count at 0. Example: GetPendingGuiTresors throws, two own invitations are
            // open and one domain invitation exists, giving (0, 2, 1).
            int pendingTresors = 0;
            int pendingInvitations = 0;
            int pendingBusinessInvitations = 0;

            try
            {
                pendingTresors = CurrentUser.GetPendingGuiTresors().Count;
            }
            catch (Exception ex)
            {
                CurrentUser.Global.Log(true, "Failed to count pending tresors!", ex, WinguiErrorCodes.PendingError, DotNetApiInterface.Enums.LogSeverity.Error);
            }

            try
            {
                // The outer try covers taking the snapshot; the try per tresor means one failing
                // tresor drops only its own invitations from the count.
                try
                {
                    //GARRIMEXV3-5367: 'Collection was modified; enumeration operation may not execute.'
                    foreach (var pair in CurrentUser.TresorHolder.TresorDict.ToArray())
                    {
                        try
                        {
                            if (pair.Value == null)
                                continue;

                            List<GuiMemberData> pendingMembers = await pair.Value.GetPendingUserList();

                            // Both emails are lowercased, so matching ignores case; members with a
                            // blank InviterEmail are never counted.
                            string userEmail = CurrentUser.UserHandler.GetEmail().ToLower();

                            if (pendingMembers != null)
                            {
                                foreach (var pendingMember in pendingMembers)
                                {

                                    // It is count only invitations we sended.
                                    if (!string.IsNullOrWhiteSpace(pendingMember.InviterEmail) && (pendingMember.InviterEmail.ToLower().Equals(userEmail)))
                                        pendingInvitations++;
                                }
                            }
                        }
                        catch (IGarrimexError ex)
                        {
                            CurrentUser.Global.Log(true, "Failed to count one tresors pending invitations! " + ex.ErrorString, WinguiErrorCodes.PendingError,
                                DotNetApiInterface.Enums.LogSeverity.Error, ex);
                        }
                        catch (Exception ex)
                        {
                            CurrentUser.Global.Log(true, "Failed to count one tresors pending invitations!", ex, WinguiErrorCodes.PendingError,
                                DotNetApiInterface.Enums.LogSeverity.Error);
                        }
                    }
                }
                catch (Exception ex)
                {
                    CurrentUser.Global.Log(true, "Failed to count pending invitations AT ALL!", ex, WinguiErrorCodes.PendingError, DotNetApiInterface.Enums.LogSeverity.Error);
                }

                try
                {
                    // Just count items.
                    if (CurrentUser.Global.CloudInfo.DomainPendingUserInvitations != null)
                    {
                        pendingBusinessInvitations = CurrentUser.Global.CloudInfo.DomainPendingUserInvitations.Count;
                    }
                }
                catch (Exception ex)
                {
                    CurrentUser.Global.Log(true, "Failed to count pending business invitations AT ALL!", ex, WinguiErrorCodes.PendingError, DotNetApiInterface.Enums.LogSeverity.Error);
                }

                // Order is tresors, own invitations, business invitations; the outer catch returns
                // null instead, so callers must handle a null tuple.
                return new Tuple<int, int, int>(pendingTresors, pendingInvitations, pendingBusinessInvitations);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Items are added in this order: pending tresors, then open invitations grouped by tresor,
        /// then business invitations; PendingItems is touched only after all of them are collected.
        /// </summary>
        async Task countEverything()
        {
            PendingVM.IsLoading = true;

            List<ViewModelBase> pendingsNow = new List<ViewModelBase>();
            
            await await DoTaskAsync(async () =>
            {

                // Pending tresors...
                foreach (var item in CurrentUser.GetPendingGuiTresors())
                {
                    // item.Key is the tresor id passed to invitationAction; the value supplies the
                    // displayed name.
                    pendingsNow.Add(new PendingTresorViewModel(item.Value.TresorName, item.Key, PendingVM));
                }

                IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.ContactState, DotNetApiInterface.AUserInfo>>> contacts = null;


                try
                {
                    // Contacts are read under the user handler's read lock; each entry is a shared
                    // owner that the finally block disposes.
                    contacts = CurrentUser.UserHandler.ReadLockAction(rl => rl.GetContacts()).Items;


                    // Pending members...
                    //GARRIMEXV3-5367: 'Collection was modified; enumeration operation may not execute.'
                    foreach (var pair in CurrentUser.TresorHolder.TresorDict.ToArray())
                    {
                        if (pair.Value != null)
                        {
                            List<GuiMemberData> pendingMembers = await pair.Value.GetPendingUserList();

                            // Your permission is fetched once per tresor and decides
                            // CanRevokeInvitation for every member in that tresor.
                            DotNetApiInterface.Enums.TresorPermissionType yourPermission = await pair.Value.GetMyPermission();

                            string userEmail = CurrentUser.UserHandler.GetEmail().ToLower();


                            if (pendingMembers != null)
                            {
                                foreach (var pendingMember in pendingMembers)
                                {
                                    // Show invitations only we sended. Other's invitations (or as type X) are lost bussines invitations or not important for this user.
                                    if (!string.IsNullOrWhiteSpace(pendingMember.InviterEmail) && (pendingMember.InviterEmail.ToLower().Equals(userEmail)))
                                    {
                                        // It is a personal contact.
                                        if
                                            (contacts.Any(x => x.Value.ReadLockAction(rl => rl.Data.UserEmail).ToLower().Equals(pendingMember.Email.ToLower()))
                                            )
                                        {
                                            // The contact is matched by email ignoring case; its
                                            // first and last names are shown in place of the names
                                            // stored with the invitation.
                                            var contact = contacts.First(x => x.Value.ReadLockAction(rl => rl.Data.UserEmail).ToLower().Equals(pendingMember.Email.ToLower()));
                                            var userInfo = contact.Value.ReadLockAction(rl => rl.Data);

                                            pendingsNow.Add(new PendingMemberViewModel(
                                                userInfo.UserFirstName,
                                                userInfo.UserLastName,
                                                pendingMember.Email,
                                                pair.Value.DisplayName,
                                                pair.Key,
                                                PendingVM)


                                                {
                                                    InvitedRole = ShareModel.RoleFromPermission(pendingMember.Permission),
                                                    CanRevokeInvitation = canRemove(yourPermission, ShareModel.RoleFromPermission(pendingMember.Permission))
                                                }
                                             );
                                        }
                                        // It is type X invitation.
                                        else
                                        {
                                            // Without a matching contact, the names carried by the
                                            // pending member data are used.
                                            pendingsNow.Add(new PendingMemberViewModel(
                                                pendingMember.FirstName,
                                                pendingMember.LastName,
                                                pendingMember.Email,
                                                pair.Value.DisplayName,
                                                pair.Key,
                                                PendingVM)
                                                {
                                                    InvitedRole = ShareModel.RoleFromPermission(pendingMember.Permission),
                                                    CanRevokeInvitation = canRemove(yourPermission, ShareModel.RoleFromPermission(pendingMember.Permission))
                                                }
                                            );
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Ok now we add the pending business invitations...
                    // 1. if we do not have name.
                    if (CurrentUser.Global.CloudInfo.DomainPendingUserInvitations != null)
                        foreach (var invitation in CurrentUser.Global.CloudInfo.DomainPendingUserInvitations)
                        {
                            // Business invitations are plain email strings; a matching contact
                            // supplies the names, otherwise the item is built from the email
                            // alone.
                            if
                                (contacts.Any(x => x.Value.ReadLockAction(rl => rl.Data.UserEmail).ToLower().Equals(invitation.ToLower()))
                                )
                            {
                                var contact = contacts.First(x => x.Value.ReadLockAction(rl => rl.Data.UserEmail).ToLower().Equals(invitation.ToLower()));
                                var userInfo = contact.Value.ReadLockAction(rl => rl.Data);

                                pendingsNow.Add(new PendingBusinessMemberViewModel(
                                    userInfo.UserFirstName,
                                    userInfo.UserLastName,
                                    invitation,
                                    PendingVM)

                                 );
                            }
                            else
                            {
                                pendingsNow.Add(new PendingBusinessMemberViewModel(invitation, PendingVM));
                            }
                        }
                }
                finally
                {
                    // Runs even when reading fails, so IsLoading is cleared and every contact
                    // owner obtained is disposed.
                    PendingVM.IsLoading = false;

                    // Contacts are disposed one by one to avoid 'System.NotSupportedException: This operation is not supported for this structure.'
                    if (contacts != null)
                        foreach (var item in contacts)
                        {
                            item.Value.SafeDispose();
                        }
                }

                // Once we set this.
                PendingVM.IsDomainAdmin = CurrentUser.Global.CloudInfo.IsAdmin || CurrentUser.Global.CloudInfo.IsCoAdmin || CurrentUser.Global.CloudInfo.IsRecoveryAdmin;

                // IsDomainAdmin is true for an admin, co-admin or recovery admin; only then are
                // the assigned and total seat counts copied, narrowed to int by cast.
                if (PendingVM.IsDomainAdmin)
                {
                    PendingVM.ActualDomainMemberCount = (int)CurrentUser.Global.CloudInfo.DomainAssignedSeatCount;
                    PendingVM.MaximumDomainMemberCount = (int)CurrentUser.Global.CloudInfo.DomainSeatCount; ;
                }
            });


            // Finally refresh all (or clear).
            PendingVM.PendingItems.Clear();
            // Follows the clear above, so the whole list is replaced; an empty pendingsNow leaves
            // it empty.
            PendingVM.PendingItems.AddRange(pendingsNow);

            PendingVM.RefreshCounters();
        }

        // Own permission and the inviter role makes this decision.
        private bool canRemove(DotNetApiInterface.Enums.TresorPermissionType? yourRole, Roles hisRole)
        {

            // Owner may revoke any invitation; Admin only Viewer or Editor invitations; any other
            // permission, or null, gets false. Example: Admin with an Admin-role invitation
            // returns false.
            if (yourRole == DotNetApiInterface.Enums.TresorPermissionType.Owner)
                return true;

            if (yourRole == DotNetApiInterface.Enums.TresorPermissionType.Admin)
                if (hisRole == Roles.Viewer || hisRole == Roles.Editor)
                    return true;

            return false;
        }


        /// <summary>
        /// Every new invitation rebuilds the whole list, whichever tresor it belongs to; the
        /// rebuild is not awaited.
        /// </summary>
        public void NewInvitation(IRuntimeId tresorId)
        {
            countEverything();
        }


        #region STANDARD CLASS BEHAVIOUR

        /// <summary>
        /// Detaches this host from the switcher before the guard stops its work.
        /// </summary>
        public override void BeforeStopEverything()
        {
            selectedSwitcher.UnregisterSelectable(this);
        }

        /// <summary>
        /// Handlers are detached before CurrentUser is nulled, so no later event reaches code that
        /// reads it.
        /// </summary>
        public override void Dispose()
        {
            CurrentUser.PendingCountChanged -= CurrentUser_PendingCountChanged;

            TresorsModel.NewInvitation -= NewInvitation;


            CurrentUser = null;

            // Clearing is queued with BeginInvoke and runs later on the UI thread, after Dispose
            // has returned.
            RunOnGui(() =>
            {
                PendingVM.Clear();
            });
        }

        public override void Refresh()
        {
        }

        /// <summary>
        /// Queues the action without waiting; does nothing when the view model has no Dispatcher.
        /// </summary>
        public void RunOnGui(Action act)
        {
            PendingVM.Dispatcher?.BeginInvoke(act);
        }

        /// <summary>
        /// Waits until the action has run on the UI thread; also does nothing without a Dispatcher.
        /// </summary>
        public void RunOnGuiBlock(Action act)
        {
            PendingVM.Dispatcher?.Invoke(act);
        }

        public ISelectedContentOperator GetSelectedContent()
        {
            // Returns null when nothing is selected or the selection is a tresor or business item.
            return PendingVM.SelectedPendingItem as PendingMemberViewModel;
        }


        public event Action<ISelectedContentOperator> SelectionChanged;
        #endregion // STANDARD CLASS BEHAVIOUR
    }
}
