/*
 * Builds and maintains the member list shown for one tresor and wires the commands that invite
 * people, create and edit invitation links, change roles, remove members and revoke links.
 * ConfigureMembersVM must run first: it resolves the tresor, subscribes to its user-list change
 * event, fills MembersViewModel through UpdateUserList and installs every command. After that, any
 * user-list change or completed action calls UpdateUserList again through RunOnGui, which posts
 * the rebuild to the view model's dispatcher. Role edits are not sent here; ApplyChangesCommand
 * queues them in MembersChangesJobs, which GetJobsAndClear hands out. Dispose detaches the policy
 * handler and the list-change connections.
 */
using DotNetApiInterface.Enums;
using DotNetApiInterface.Impl;
using SmartFormat;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using DotNetApiInterface;
using CommonApi;

namespace WinGuiV4.GuiModel
{
    public class MembersModel : DestroyableTaskGuard
    {
        /// <summary>
        /// Stays null until ConfigureMembersVM resolves it from TresorHolder; UpdateUserList
        /// returns without doing anything while it is null.
        /// </summary>
        private TresorModel tresor;
        /// <summary>
        /// Connections returned by OnFullUserListChanged; they are kept so CleanMembersModel can
        /// disconnect them and stop tresor_FullUserListChanged from firing after teardown.
        /// </summary>
        private List<IConnection> fullUserconnections;

        public MembersViewModel MembersVM { get; set; }
        public UserSpecificObjects CurrentUser { get; set; }
        public IRuntimeId TresorId { get; set; }

        public static List<WinGuiV4.ViewModel.Roles> RolesAsList()
        {
            return new List<WinGuiV4.ViewModel.Roles>()
            { WinGuiV4.ViewModel.Roles.Viewer, WinGuiV4.ViewModel.Roles.Editor, WinGuiV4.ViewModel.Roles.Manager, WinGuiV4.ViewModel.Roles.Owner };
        }

        /// <summary>
        /// Created by ConfigureMembersVM, so CleanMembersJobs, GetJobsAndClear and Dispose expect
        /// that call to have happened. ApplyChangesCommand appends to it, and it is emptied only by
        /// GetJobsAndClear, CleanMembersJobs or cleanup.
        /// </summary>
        public List<MembersChangesJob> MembersChangesJobs { get; set; }
        public HashSet<LinkViewModel> ChangedLinks { get; set; }

        /// <summary>
        /// Email of the signed-in user, read in ConfigureMembersVM; UpdateUserList uses it to mark
        /// the user's own row and strip its role choices.
        /// </summary>
        private String UserEmail { get; set; }
        /// <summary>
        /// True when the subscription string maps to Basic; it is computed here and again in
        /// ConfigureMembersVM. It greys out the Viewer and Editor choices and gates the upgrade
        /// prompt.
        /// </summary>
        private bool isFree = true;
        /// <summary>
        /// Invite models opened from OpenUserInviteCommand are pushed here so BeforeStopEverything
        /// can destroy any that are still on the stack.
        /// </summary>
        private Stack<InviteMembersModel> inviteStack = new Stack<InviteMembersModel>();


        /// <summary>
        /// The base constructor gets false. The policy handler attached here is detached in
        /// CleanMembersModel, which needs CurrentUser still set to do so.
        /// </summary>
        public MembersModel(UserSpecificObjects currentUser) :base(false)
        {
            ChangedLinks = new HashSet<LinkViewModel>();

            MembersVM = new MembersViewModel();

            CurrentUser = currentUser;

            CurrentUser.SharePolicyChangedTo += CurrentUser_SharePolicyChangedTo;

            isFree = CommonUtils.GetSubscriptionFromString(currentUser.Global.CloudInfo.SubscriptionInfo) == WinGuiV4.ViewModel.SubscriptionType.Basic;      
        }

        /// <summary>
        /// Only the SharePublic restriction matters here; when sharing is switched off, the
        /// invitation UI is flagged as disabled by policy. The member rows are not rebuilt until
        /// the next UpdateUserList.
        /// </summary>
        void CurrentUser_SharePolicyChangedTo(PolicyRestrictionType changing, bool changedTo)
        {
            if (changing == PolicyRestrictionType.SharePublic)
            {
                MembersVM.InvitationDisabledByPolicy = !changedTo;
            }
        }

        /// <summary>
        /// Rebuilds the rows using the RMS flag stored on the view model by ConfigureMembersVM.
        /// </summary>
        public void ForceRefreshUserList()
        {
            UpdateUserList(MembersVM.RMSTresor);
        }

        /// <summary>
        /// Rebuilds every row from scratch. It clears Members, then adds one MemberViewModel per
        /// user, working out pending and changing state, the current role, the roles the caller may
        /// assign and whether removal is allowed. For new tresors it then appends one row per
        /// invitation link and re-sorts. rmsMode decides whether the RMS credential flags are set
        /// on rows that are neither pending nor changing.
        /// </summary>
        private void UpdateUserList(bool rmsMode)
        {
            if (this.tresor == null)
            {
                return;
            }

            // The counters are reset before the fetch, so a failed fetch leaves them at zero while
            // the previous rows stay in Members.
            MembersVM.ValidMemberCount = 0;
            MembersVM.PendingMemberCount = 0;
            Logger.TraceMessage("UpdateUserList() "+ this.tresor.Id);

            var myPerm = this.tresor.GetMyPermission();

            List<GuiMemberData> fullUserList = null;

            try
            {
                // A failed fetch is logged and the method returns before Members is cleared, so
                // the old list stays on screen.
                try
                {
                    fullUserList = this.tresor.GetFullUserList();
                }
                catch (IGarrimexError e)
                {
                    App.Current.Global.LogACoreError(e);
                    App.Current.Global.Log(true, "Failed requesting normal, pending, and changing users. " + e.ErrorString, WinguiErrorCodes.ShareError, LogSeverity.Error, e);
                    return;
                }
                catch (Exception e)
                {
                    App.Current.Global.Log(true, "Failed requesting normal, pending, and changing users.", e, WinguiErrorCodes.ShareError, LogSeverity.Error);
                    return;
                }

                // This clear happens only after the fetch succeeds, so the view is never left
                // empty because of a fetch error.
                MembersVM.Members.Clear();

                foreach (var member in fullUserList)
                {
                    string email = member.Email;

                    bool isPending = false;
                    bool isChanging = false;

                    // Only new tresors report a per-member state. On other tresors, members are
                    // never pending or changing.
                    if (this.tresor.IsNewTresor)
                    {
                        var state = ((NewTresorModel)this.tresor).GetMemberState(member.Email);
                        isPending = state == TresorMembershipState.InvitationPending || state == TresorMembershipState.Requested;
                        isChanging = state == TresorMembershipState.RemovedNotInTresor;
                    }

                    // The Unknown placeholder is built with a false second argument, unlike the
                    // role views created by the switch below.
                    WinGuiV4.ViewModel.RolesViewModel initRole = new WinGuiV4.ViewModel.RolesViewModel(WinGuiV4.ViewModel.Roles.Unknown, false);
                    switch (member.Permission)
                    {
                        case PermissionType.Viewer:
                            initRole = new WinGuiV4.ViewModel.RolesViewModel(WinGuiV4.ViewModel.Roles.Viewer);
                            break;
                        case PermissionType.Editor:
                            initRole = new WinGuiV4.ViewModel.RolesViewModel(WinGuiV4.ViewModel.Roles.Editor);
                            break;
                        case PermissionType.Manager:
                            initRole = new WinGuiV4.ViewModel.RolesViewModel(WinGuiV4.ViewModel.Roles.Manager);
                            break;
                        case PermissionType.Owner:
                            initRole = new WinGuiV4.ViewModel.RolesViewModel(WinGuiV4.ViewModel.Roles.Owner);
                            break;
                        case PermissionType.Unknown:
                            break;
                        default:
                            break;
                    }

                    // Roles the caller may assign to this member. The list stays empty when the
                    // caller may change nothing, and it is cleared again later for the caller's
                    // own row and when policy disables invitations.
                    var enableRoles = new List<WinGuiV4.ViewModel.RolesViewModel>();

                    bool kickoutPossible = false;


                    // Viewer is offered when the member is neither Owner nor Manager and the
                    // caller is Manager or Owner, or when the tresor itself allows the change. For
                    // example, a Manager looking at an Editor gets Viewer and Editor here without
                    // asking the tresor.
                    if (
                        (
                        ((member.Permission != PermissionType.Owner && member.Permission != PermissionType.Manager)
                        &&
                        ((myPerm == PermissionType.Manager || myPerm == PermissionType.Owner))
                        )
                        ||
                        this.tresor.CanChangeUserPermission(email, PermissionType.Viewer)
                        )
                        )
                    {
                        // On the Basic subscription the role is added with its availability flag
                        // false, and upgradeWnd is attached so choosing it can offer the upgrade.
                        enableRoles.Add(new WinGuiV4.ViewModel.RolesViewModel(WinGuiV4.ViewModel.Roles.Viewer, isFree != true, upgradeWnd));
                    }

                    if (
                    (
                    ((member.Permission != PermissionType.Owner && member.Permission != PermissionType.Manager)
                    &&
                    ((myPerm == PermissionType.Manager || myPerm == PermissionType.Owner))
                    )
                    ||
                    this.tresor.CanChangeUserPermission(email, PermissionType.Editor)
                    )
                    )
                    {
                        enableRoles.Add(new WinGuiV4.ViewModel.RolesViewModel(WinGuiV4.ViewModel.Roles.Editor, isFree != true, upgradeWnd));
                    }
                    // Manager and Owner are offered only when the tresor allows it; the caller's
                    // own permission level is not checked for them.
                    if (this.tresor.CanChangeUserPermission(email, PermissionType.Manager))
                    {
                        enableRoles.Add(new WinGuiV4.ViewModel.RolesViewModel(WinGuiV4.ViewModel.Roles.Manager));
                    }

                    if (this.tresor.CanChangeOwner(email))
                    {
                        enableRoles.Add(new WinGuiV4.ViewModel.RolesViewModel(WinGuiV4.ViewModel.Roles.Owner));
                    }

                    // The removal right comes from the tresor alone. It is overridden later for
                    // policy-disabled, changing and own rows.
                    kickoutPossible = this.tresor.CanRemoveUser(member.Email);

                    // This makes sure the member's current role is in the choice list so the
                    // selector can show it. For example, an Owner viewing a Manager whom the
                    // tresor will not let them set to Manager still gets Manager added. A Manager
                    // viewing another Manager does not, because of the inner check.
                    if (member.Permission != PermissionType.Owner)
                    {
                        if (enableRoles.All(x => x.Role != RoleFromPermission(member.Permission)))
                        {
                            if ((myPerm == PermissionType.Manager) || (myPerm == PermissionType.Owner))
                            {
                                if (myPerm != PermissionType.Manager || member.Permission !=PermissionType.Manager)
                                {
                                    enableRoles.Add(new WinGuiV4.ViewModel.RolesViewModel(RoleFromPermission(member.Permission)));
                                }
                            }
                        }
                    }

                    // A raw permission value of 128, or Unknown, is shown as Manager.
                    if (initRole.Role == WinGuiV4.ViewModel.Roles.Unknown)
                    {
                        if ((int)member.Permission == 128 || member.Permission == PermissionType.Unknown)
                        {
                            initRole = new WinGuiV4.ViewModel.RolesViewModel(RoleFromPermission(PermissionType.Manager));
                        }
                    }

                    // Any other value the switch did not match still maps to Unknown through
                    // RoleFromPermission. The role stays Unknown but is rebuilt with the
                    // one-argument constructor.
                    if (initRole.Role == WinGuiV4.ViewModel.Roles.Unknown)
                    {
                        initRole = new WinGuiV4.ViewModel.RolesViewModel(RoleFromPermission(member.Permission));
                    }

                    // When public sharing is forbidden by policy, no row offers role changes or
                    // removal, whatever the tresor allows.
                    if (MembersVM.InvitationDisabledByPolicy)
                    {
                        enableRoles.Clear();
                        kickoutPossible = false;
                    }


                    // The row is built with the final role list and removal flag. Later steps
                    // change the row's properties directly rather than these inputs.
                    MemberViewModel memVM = new MemberViewModel(member.DisplayName, email, kickoutPossible, initRole, enableRoles, MembersVM);

                    // New tresors read the notification text from the membership state; older
                    // tresors use the member's NotificationType. The two overloads of NotifConvert
                    // are used for these two cases.
                    if (this.tresor.IsNewTresor)
                    {
                        var notifType = ((NewTresorModel)this.tresor).GetMemberState(member.Email);
                        memVM.Notification = NotifConvert(notifType);

                        if (member.LinkData != null)
                        {
                            memVM.IsLinkMember = true;
                            memVM.LinkUrl = member.LinkData.Url.ToStringFromSecureString();
                            // A link record whose URL converts to an empty string does not count
                            // as a link member. This matters in Kickout, where IsLinkMember picks
                            // the removal source type.
                            if (string.IsNullOrEmpty(memVM.LinkUrl))
                            {
                                memVM.IsLinkMember = false;
                            }
                        }
                    }
                    else
                    {
                        memVM.Notification = NotifConvert(member.NotificationType);
                    }



                    if (isPending)
                    {
                        memVM.IsPending = true;
                    }
                    else if (isChanging)
                    {
                        memVM.IsChanging = true;
                    }


                    // The signed-in user's own row is marked and gets no role choices, so the user
                    // cannot change their own role from this list.
                    if (!String.IsNullOrEmpty(this.UserEmail))
                    {
                        if (member.Email == this.UserEmail)
                        {
                            memVM.IsYou = true;
                            memVM.EnabledRoles.Clear();
                        }
                    }

                    // The first matching case wins. Changing rows become read-only with no role
                    // change or removal. Pending rows cannot change role but are counted as
                    // pending. The RMS flags are only set for rows that are neither changing nor
                    // pending.
                    if (isChanging)
                    {
                        memVM.ReadOnly = true;
                        memVM.RoleChangePossible = false;
                        memVM.KickoutPossible = false;
                    }
                    else if (isPending)
                    {
                        memVM.RoleChangePossible = false;
                        memVM.ReadOnly = false;
                        MembersVM.PendingMemberCount++;
                    }
                    else if (rmsMode && !member.HasRmsCredentials)
                    {
                        // In RMS mode, a member without RMS credentials is flagged as still
                        // needing the RMS right set.
                        memVM.SettingRMSRight = true;
                        memVM.IsRMSUser = false;
                    }
                    else if (rmsMode)
                    {
                        memVM.IsRMSUser = true;
                        memVM.SettingRMSRight = false;
                    }

                    // Valid and pending counts are kept separate, and changing rows are counted in
                    // neither.
                    if (!isChanging && !isPending)
                    {
                        MembersVM.ValidMemberCount++;
                    }

                    MembersVM.Members.Add(memVM);
                }
            }
            finally
            {
                // The fetched list is emptied once the rows are built, including when building a
                // row throws.
                if (fullUserList != null)
                {
                    fullUserList.Clear();
                }
            }

            // Invitation-link rows are only added for new tresors, after all member rows.
            if (this.tresor.IsNewTresor)
            {
                var myPermission = this.tresor.GetMyPermission();
                var myEmail = this.CurrentUser.UserHandler.GetEmail();
                var ntresor = this.tresor as NewTresorModel;

                if (ntresor == null)
                {
                    return;
                }

                // Each link is read under its read lock. The row records the creator's role and
                // whether the signed-in user created the link, comparing emails in lower case.
                foreach (var link in ntresor.GetInvitationLinks())
                {
                    link.Value.ReadLockAction(rl =>
                    {
                        // Viewer is the default. If no member row matches the creator's email,
                        // FirstOrDefault yields null, reading InitialRole throws, the catch
                        // swallows it and the creator is treated as Viewer.
                        PermissionType creatorPerm = PermissionType.Viewer;
                        try
                        {
                            creatorPerm = PermissionFromRole((MembersVM.Members.FirstOrDefault(x => ((x is MemberViewModel) && (x as MemberViewModel).Email.ToLower().Equals(rl.Data.CreatorEmail))) as MemberViewModel).InitialRole);
                        }
                        catch
                        {

                        }
                        // Links constrained to an email address get no separate row here; only
                        // links without an Email constraint are listed.
                        if (!rl.Data.Constraints.Any(x=>x.Value.Key == InvitationLinkConstraintType.Email))
                        {
                            MembersVM.Members.Add(new InvitationLinkMemberViewModel(rl.GetState(), rl.Data, link.Key, this.tresor.DisplayName,
                                this.tresor.Id, MembersVM, creatorPerm, myPermission, rl.Data.CreatorEmail.ToLower().Equals(myEmail.ToLower())));
                        }
                    });
                }
            }

            // Member rows and link rows are appended in fetch order, so the view model re-sorts
            // them once at the end.
            reSort();
        }

        /// <summary>
        /// Callback attached to roles that are unavailable on Basic. It shows the upgrade question
        /// only when isFree is set and opens the upgrade site only if the user accepts.
        /// </summary>
        private void upgradeWnd()
        {
            if (isFree && MessageBoxShows.ShowSomeQuestionMessageBox(Properties.Resources.Members_InviteImpossible, Properties.Resources.MessageBox_Upgrade, Properties.Resources.MessageBox_Later, ""))
            {
                CommonUtils.NavigateToUpgradeSite(this.CurrentUser.Global, UpgradeMetricsType.UpgradeMetrics_MemberPermissionLimit);
            }
        }

        private void reSort()
        {
            this.MembersVM.ReSort();
        }

        public override void Refresh()
        {
        }

        /// <summary>
        /// Maps a new-tresor membership state to notification text. States that need no notice map
        /// to an empty string. Requested and Removed share the Declined text.
        /// </summary>
        private String NotifConvert(TresorMembershipState state)
        {
            switch (state)
            {
                case TresorMembershipState.NeverSet:
                    return "";
                case TresorMembershipState.InvitationPending:
                    return "";
                case TresorMembershipState.InviterRevoked:
                    return Properties.Resources.Members_Notification_InviterDeleted;
                case TresorMembershipState.InvitationAccepted:
                    return "";
                case TresorMembershipState.InvitationDeclined:
                    return Properties.Resources.Members_Notification_Declined;
                case TresorMembershipState.Requested:
                    return Properties.Resources.Members_Notification_Declined;
                case TresorMembershipState.Removed:
                    return Properties.Resources.Members_Notification_Declined;
                case TresorMembershipState.RemovedNotInTresor:
                    return Properties.Resources.Members_Notification_Unknown;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps the notification type of an older tresor member to notification text. Several types
        /// share texts, and None or unlisted values give an empty string.
        /// </summary>
        private String NotifConvert(DotNetApiInterface.Enums.NotificationType notificationType)
        {
            switch (notificationType)
            {
                case NotificationType.None:
                    return ""; 
                case NotificationType.InviteeDeclined:
                    return Properties.Resources.Members_Notification_InviterDeclined;
                case NotificationType.InviterLeft:
                    return Properties.Resources.Members_Notification_InviterLeft;
                case NotificationType.InviterRemoved:
                    return Properties.Resources.Members_Notification_InviterDeleted;
                case NotificationType.InviteeRemoved:
                    return Properties.Resources.Members_Notification_Declined;
                case NotificationType.InviteeInTresor:
                    return Properties.Resources.Members_Notification_UserInTresor;
                case NotificationType.InviteeUnbound:
                    return Properties.Resources.Members_Notification_Expired;
                case NotificationType.Unknown:
                    return Properties.Resources.Members_Notification_Unknown;
                case NotificationType.InviterDeleted:
                    return Properties.Resources.Members_Notification_InviterDeleted;
                case NotificationType.InvitationExpiredFromInviter:
                case NotificationType.InvitationUnboundFromInviter:
                    return Properties.Resources.Members_Notification_ExpiredFromInviter;
                case NotificationType.InviteeAlreadyMember:
                    return Properties.Resources.Members_Notification_InviteeAlreadyMember;
                case NotificationType.PermissionDenied:
                    return Properties.Resources.Members_Notification_Permission;
                case NotificationType.InviterUnknown:
                    return Properties.Resources.Members_Notification_Unknown;
                case NotificationType.InvitationExpired:
                case NotificationType.InvitationUnbound:
                    return Properties.Resources.Members_Notification_Expired;
                case NotificationType.InviteeUnknown:
                    return Properties.Resources.Members_Notification_Unknown;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns false, after logging, when the tresor id cannot be resolved or maps to null; in
        /// that case no commands are wired. The command lambdas capture tresor, isRMS and
        /// currentRole as they are at this call, so a later tresor permission change is seen only
        /// where the lambda calls GetMyPermission again.
        /// </summary>
        internal bool ConfigureMembersVM(IRuntimeId tresorId)
        {
            TresorId = tresorId;
            // The subscription is read again so that isFree matches the current plan each time the
            // dialog is configured.
            isFree = CommonUtils.GetSubscriptionFromString(CurrentUser.Global.CloudInfo.SubscriptionInfo) == WinGuiV4.ViewModel.SubscriptionType.Basic;   

            // Jobs and changed links are reset on every configuration, so changes queued for a
            // previous tresor are discarded.
            MembersChangesJobs = new List<MembersChangesJob>();
            ChangedLinks = new HashSet<LinkViewModel>();

            // The dictionary indexer throws when the id is missing; the catch turns that into a
            // logged failure and a false result.
            try
            {
                tresor = CurrentUser.TresorHolder.TresorDict[tresorId];
                UserEmail = CurrentUser.UserHandler.GetEmail();


            }
            catch (Exception)
            {
                App.Current.Global.Log(true, "Unable to get tresor from id.", WinguiErrorCodes.ShareError, LogSeverity.Error);
                return false;
            }

            if (tresor == null)
            {
                App.Current.Global.Log(true, "Unable to retrieve tresor (got null).", WinguiErrorCodes.ShareError, LogSeverity.Error);
                return false;
            }

            // The subscription must exist before the first UpdateUserList so that later list
            // changes rebuild the rows; the returned connections are released in
            // CleanMembersModel.
            this.fullUserconnections = tresor.OnFullUserListChanged(tresor_FullUserListChanged);

            string tresorName = tresor.DisplayName;
            bool isRMS = tresor.IsRmsTresor;

            PermissionType currentRole = tresor.GetMyPermission();

            // The second argument tells the view whether the caller has management rights, meaning
            // Manager or Owner.
            MembersVM.Initialize(tresorName, currentRole == PermissionType.Manager || currentRole == PermissionType.Owner);

            MembersVM.IsNewTresor = tresor.IsNewTresor;
            MembersVM.RMSTresor = isRMS;
            MembersVM.DrmTurnedOff = !MembersVM.RMSTresor;
            MembersVM.RmsUser = CurrentUser.Global.CloudInfo.IsRmsEnabled;
            // The policy flag must be set before UpdateUserList, which clears role choices and
            // removal rights when it is true.
            MembersVM.InvitationDisabledByPolicy = !CurrentUser.PolicyRestrictions[PolicyRestrictionType.SharePublic];

            // The first fill of the rows runs on the calling thread.
            UpdateUserList(MembersVM.RMSTresor);

            // Opens the member invite dialog. Manager is offered only when the caller is Owner. On
            // Basic, Editor and Viewer are offered with availability false and the upgrade
            // callback.
            MembersVM.OpenUserInviteCommand = new DelegateCommand((arg) =>
            {
                Utilities.UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_Share_NewShareButton);
                InviteMembersViewModel inviteMembersVM = new InviteMembersViewModel(UserEmail, MembersVM, tresor, MembersVM.TresorName, MembersVM.RMSTresor);
                inviteMembersVM.Members = MembersVM.Members;
                inviteMembersVM.FriendsesEmail = MembersVM.FriendsesEmail;

                RolesViewModel manRole = new RolesViewModel(WinGuiV4.ViewModel.Roles.Manager, currentRole == PermissionType.Owner);
                if (isFree)
                {
                    inviteMembersVM.AvailableRoles = new ObservableCollection<RolesViewModel>()
                    {
                        manRole, 
                        new RolesViewModel(WinGuiV4.ViewModel.Roles.Editor, false, upgradeWnd),
                        new RolesViewModel(WinGuiV4.ViewModel.Roles.Viewer, false, upgradeWnd),
                    };
                }
                else
                {
                    inviteMembersVM.AvailableRoles = new ObservableCollection<RolesViewModel>()
                    {
                        manRole, 
                        new RolesViewModel(WinGuiV4.ViewModel.Roles.Editor),
                        new RolesViewModel(WinGuiV4.ViewModel.Roles.Viewer)
                    };
                }

                // The preselected role is Manager if it is available, otherwise the first
                // available role. For example, a Manager on Basic has none available, so the
                // upgrade prompt is shown and no dialog opens.
                inviteMembersVM.SelectedNewRole = manRole.IsAvailable ? manRole : inviteMembersVM.AvailableRoles.FirstOrDefault(x => x.IsAvailable);

                if (inviteMembersVM.SelectedNewRole == null)
                {
                    upgradeWnd();
                    return;
                }

                InviteMembersWindow inviteMembersWindow = new InviteMembersWindow
                {
                    DataContext = inviteMembersVM
                };

                // The invite view model is given the window's own dispatcher and close action
                // before the model that drives it is created.
                inviteMembersVM.Dispatcher = new WpfEventDispatcher(inviteMembersWindow.Dispatcher);
                inviteMembersVM.CloseDialog = inviteMembersWindow.CloseTheDialog;
                InviteMembersModel invMemMod = new InviteMembersModel(CurrentUser, inviteMembersVM, tresor);
                // The invite model is pushed before the dialog is shown, so BeforeStopEverything
                // can destroy it even if the dialog is still open.
                inviteStack.Push(invMemMod);
                inviteMembersWindow.ShowDialogEx(App.Current.MainWindow, true);

                // The invite model is destroyed asynchronously once its window raises Closed.
                inviteMembersWindow.ListenOnce("Closed", delegate(Object sender,EventArgs args)
                {
                    Logger.TraceMessage("InviteMembers window closed");
                    invMemMod.DestroyAsync();
                });
            });

            // Opens the create-link dialog. It is available only for new tresors, and the list is
            // rebuilt only when the dialog returns true.
            MembersVM.OpenLinkInviteCommand = new DelegateCommand((arg) =>
            {
                if (!tresor.IsNewTresor)
                {
                    MessageBoxShows.ShowUnknownErrorMessageBox(Properties.Resources.InvitationLink_NotSupported, Properties.Resources.MessageBox_OK);
                    return;
                }

                CreateInvitationLinksViewModel linkVm = new CreateInvitationLinksViewModel(isRMS, RunOnGui, tresor.GetMyPermission());

                CreateInvitationLinksWindow inviteLinkWindow = new CreateInvitationLinksWindow
                {
                    DataContext = linkVm
                };

                CreateInvitationLinksModel linkModel = new CreateInvitationLinksModel(CurrentUser, linkVm, tresor);
                linkModel.CreateInvitationLinksVM.Dispatcher = new WpfEventDispatcher(inviteLinkWindow.Dispatcher);

                // Role availability is checked once the window has loaded, using the subscription
                // and the caller's current permission read again at that moment.
                inviteLinkWindow.Loaded += delegate(Object sender, RoutedEventArgs args)
                {
                    linkVm.CheckRoles(CurrentUser.Global.CloudInfo.GetSubscription(), RoleFromPermission(tresor.GetMyPermission()));
                };

                var answer = inviteLinkWindow.ShowDialogEx(App.Current.MainWindow);

                if (answer != true)
                {
                    return;
                }

                UpdateUserList(isRMS);
            });

            // Opens the same link dialog in edit mode for an existing link row. It ignores
            // arguments that are not link rows and refuses tresors that are not new.
            MembersVM.EditInvitationLinkCommand = new DelegateCommand((arg) =>
            {
                var memberVm = arg as InvitationLinkMemberViewModel;

                if (memberVm == null)
                {
                    return;
                }

                if (!tresor.IsNewTresor)
                {
                    MessageBoxShows.ShowUnknownErrorMessageBox(Properties.Resources.InvitationLink_NotSupported, Properties.Resources.MessageBox_OK);
                    return;
                }

                // Remaining days are rounded down, then one is added. For example, an expiry 2.5
                // days away gives 2 + 1 = 3, and one that passed 0.5 days ago gives 0 + 1 = 1.
                CreateInvitationLinksViewModel linkVm = new CreateInvitationLinksViewModel(isRMS, RunOnGui, tresor.GetMyPermission(), true)
                {
                    ExpireDays = ((int)(memberVm.ExpireDate - DateTime.Now.ToUniversalTime()).TotalDays + 1)
                                .ToString(CultureInfo.InvariantCulture),
                    DownloadCount = memberVm.InvitationLimit.ToString(CultureInfo.InvariantCulture)
                };

                CreateInvitationLinksWindow inviteLinkWindow = new CreateInvitationLinksWindow
                {
                    DataContext = linkVm
                };

                // The link id is passed along so the model edits the existing link rather than
                // creating a new one.
                CreateInvitationLinksModel linkModel = new CreateInvitationLinksModel(CurrentUser, linkVm, tresor, true, memberVm.Id);
                linkModel.CreateInvitationLinksVM.Dispatcher = new WpfEventDispatcher(inviteLinkWindow.Dispatcher);

                inviteLinkWindow.Loaded += delegate(Object sender, RoutedEventArgs args)
                {
                    linkVm.CheckRoles(CurrentUser.Global.CloudInfo.GetSubscription(), RoleFromPermission(tresor.GetMyPermission()));
                };

                var answer = inviteLinkWindow.ShowDialogEx(App.Current.MainWindow);

                if (answer != true)
                {
                    return;
                }

                UpdateUserList(isRMS);
            });

            // Queues a ChangePermission job for each member row whose selected role is known and
            // differs from its initial role. Link rows are skipped by the cast, and nothing is
            // sent to the tresor here.
            MembersVM.ApplyChangesCommand = new DelegateCommand((arg) =>
            {
                foreach (var member in this.MembersVM.Members)
                {
                    MemberViewModel usr = member as MemberViewModel;

                    if ((usr != null) && (usr.SelectedNewRole.Role != WinGuiV4.ViewModel.Roles.Unknown) && (usr.InitialRole != usr.SelectedNewRole.Role))
                    {
                        MembersChangesJobs.Add(new MembersChangesJob(MembersChangeJobType.ChangePermission, tresor.Id, usr.Email, PermissionFromRole(usr.SelectedNewRole.Role)));
                    }
                }

                Utilities.UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_Share_UserChangePermission);

                // The count covers every ChangePermission job in the list, including ones queued
                // by earlier runs that were not yet collected.
                if (MembersChangesJobs.Count(x => x.JobType == MembersChangeJobType.ChangePermission) > 1)
                {
                    Utilities.UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_Share_UserChangePermissionMultiple);
                }
            });

            // The autocomplete list is filled at once from the cached contacts; the background
            // refresh below may replace it.
            var friendsesEmail = CurrentUser.UserHandler.ReadLockAction(x => x.GetContacts()).Items.Select(x => new CompletingUserViewModel(x.Value.ReadLockAction(rl => rl.Data.UserFirstName), x.Value.ReadLockAction(rl => rl.Data.UserLastName), x.Value.ReadLockAction(rl => rl.Data.UserEmail)));

            MembersVM.FriendsesEmail = new ObservableCollection<CompletingUserViewModel>();
            MembersVM.FriendsesEmail.AddRange(friendsesEmail);

            // The argument is either an email string for a member row or an
            // InvitationLinkMemberViewModel for a link row. Any other argument only records the
            // metric.
            MembersVM.Kickout = new DelegateCommand(delegate(object obj)
            {
                Utilities.UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v2_Share_UserKickout);

                if (obj is String)
                {
                    string email = obj as String;
                    // Rows are matched by email ignoring case, and only MemberViewModel rows can
                    // match.
                    MemberBaseViewModel kickVM = MembersVM.Members.FirstOrDefault(x => x is MemberViewModel && (x as MemberViewModel).Email.ToLower().Equals(email.ToLower(), StringComparison.InvariantCultureIgnoreCase));
                    if (kickVM == null)
                    {
                        return;
                    }
                    MemberViewModel user = kickVM as MemberViewModel;
                    if (user == null)
                    {
                        return;
                    }

                    if (!MessageBoxShows.ShowSomeQuestionMessageBox(Smart.Format(Properties.Resources.Members_ConfirmRemoval, user.Name), Properties.Resources.MessageBox_Remove, Properties.Resources.MessageBox_Cancel))
                    {
                        return;
                    }

                    // The tresor's removal right is checked again after confirmation, since the
                    // row's flag may have been computed earlier.
                    if (tresor.CanRemoveUser(email))
                    {
                        // The source type comes from the row: pending rows use the pending
                        // variants and link rows use the link variants. A successful removal
                        // triggers ExecuteGenerateMissingEntities.
                        Action kickJobAction = () =>
                            {
                                KickoutSourceType kickoutSourceType = KickoutSourceType.Member;
                                if (user.IsPending)
                                {
                                    kickoutSourceType = user.IsLinkMember ? KickoutSourceType.PendingLinkMember : KickoutSourceType.PendingMember;
                                }
                                else
                                {
                                    kickoutSourceType = user.IsLinkMember ? KickoutSourceType.LinkMember : KickoutSourceType.Member;
                                }

                                if (kickoutUser(tresor, email, kickoutSourceType))
                                {
                                    CurrentUser.ExecuteGenerateMissingEntities();
                                }
                            };

                        // The removal runs as a long-running process off the GUI thread. The list
                        // is not rebuilt here; it relies on the tresor's list-change event.
                        AsyncExtension.CallALongRunningProcess(kickJobAction, null, null);
                    }
                    else
                    {
                        MessageBoxShows.ShowUnknownErrorMessageBox(Properties.Resources.Members_RemoveNoPermission, Properties.Resources.MessageBox_Close);
                        return;
                    }
                }
                else if (obj is InvitationLinkMemberViewModel)
                {
                    var ili = obj as InvitationLinkMemberViewModel;

                    // An expired link is confirmed as a removal, and a live one as a revoke.
                    String confirmKey = Properties.Resources.InvitationLink_RevokeConfirm;
                    if (ili.IsExpired)
                    {
                        confirmKey = Properties.Resources.InvitationLink_RemoveConfirm;
                    }

                    if (!MessageBoxShows.ShowSomeQuestionMessageBox(Smart.Format(confirmKey, ili.SelectedNewRole.Role), Properties.Resources.MessageBox_Remove, Properties.Resources.MessageBox_Cancel))
                    {
                        return;
                    }

                    // Revocation runs in the background. Success posts a list rebuild to the GUI.
                    // An error result or IGarrimexError shows the failure box. Any other exception
                    // is only logged.
                    DoTaskAsync(() =>
                    {
                        // The failure box is posted through RunOnGui because this lambda runs off
                        // the GUI thread.
                        Action handleFailure = () => RunOnGui(() => MessageBoxShows.ShowUnknownErrorMessageBox(Properties.Resources.InvitationLink_RevokeFailed, Properties.Resources.MessageBox_OK, true));
                        try
                        {
                            if (tresor is NewTresorModel)
                            {
                                var ret = ((NewTresorModel)tresor).RevokeInvitationLink(ili.Id);
                                if (ret.IsError)
                                {
                                    CurrentUser.Global.Log(true, "Failed to revoke invitation link. " + ret.ErrorString, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, ret);
                                    handleFailure();
                                    return;
                                }
                                else
                                {
                                    RunOnGui(() => UpdateUserList(isRMS));
                                    return;
                                }
                            }
                            else
                            {
                                CurrentUser.Global.Log(true, "Revoke invitation link was called on an old tresor. How?!", WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
                            }
                        }
                        catch (IGarrimexError e)
                        {
                            CurrentUser.Global.Log(true, "Failed to revoke invitation link." + e.ErrorString, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, e);
                            handleFailure();
                        }
                        catch (Exception e)
                        {
                            CurrentUser.Global.Log(true, "Failed to revoke invitation link.", e, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
                        }
                    });
                }

            });

            // Acknowledges an expired link in the background. It handles results the same way as
            // link revocation, including the same failure message, and rebuilds the list on
            // success.
            MembersVM.AckExpiredInvitationLinkCommand = new DelegateCommand((obj) =>
            {
                var ili = obj as InvitationLinkMemberViewModel;

                if (ili == null)
                {
                    return;
                }

                DoTaskAsync(() =>
                {
                    Action handleFailure = () => RunOnGui(() => MessageBoxShows.ShowUnknownErrorMessageBox(Properties.Resources.InvitationLink_RevokeFailed, Properties.Resources.MessageBox_OK, true));
                    try
                    {
                        if (tresor is NewTresorModel)
                        {
                            var ret = ((NewTresorModel)tresor).AckInvitationLink(ili.Id);
                            if (ret.IsError)
                            {
                                CurrentUser.Global.Log(true, "Failed to ack invitation link. " + ret.ErrorString, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, ret);
                                handleFailure();
                                return;
                            }
                            else
                            {
                                RunOnGui(() => UpdateUserList(isRMS));
                                return;
                            }
                        }
                        else
                        {
                            CurrentUser.Global.Log(true, "Ack invitation link was called on an old tresor. How?!", WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
                        }
                    }
                    catch (IGarrimexError e)
                    {
                        CurrentUser.Global.Log(true, "Failed to ack invitation link." + e.ErrorString, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error, e);
                        handleFailure();
                    }
                    catch (Exception e)
                    {
                        CurrentUser.Global.Log(true, "Failed to ack invitation link.", e, WinguiErrorCodes.InvitationLinkError, LogSeverity.Error);
                    }
                });
            });

            // Refreshes contacts in the background after the commands are wired. retRefr holds
            // either the returned result or a thrown IGarrimexError. An error is logged, a success
            // rebuilds the autocomplete list on the GUI thread, and a null result does nothing.
            DoTaskAsync(() =>
            {
                Action refreshContactTask = null;
                IGarrimexError retRefr = null;

                try
                {
                    if (refreshContactTask == null)
                    {
                        refreshContactTask = () =>
                            {
                                retRefr = CurrentUser.ExecuteRefreshContacts(GlobalCanRunProvider);
                            };
                    }
                    // The refresh runs through Guard with GlobalCanRunProvider passed to
                    // ExecuteRefreshContacts.
                    Guard(refreshContactTask);
                }
                catch (IGarrimexError e)
                {
                    retRefr = e;
                }
                catch (Exception e)
                {
                    CurrentUser.Global.Log(true, "Failed to refresh contacts!", e, WinguiErrorCodes.UserListError, LogSeverity.Error);
                }

                if (retRefr != null && retRefr.IsError)
                {
                    CurrentUser.Global.Log(true, "Failed to refresh contacts: " + retRefr.ErrorString, WinguiErrorCodes.UserListError, LogSeverity.Error);
                    return;
                }
                else if (retRefr != null && !retRefr.IsError)
                {
                    Action contactsModifiedTask = () =>
                    {
                        var friendsesEmail = CurrentUser.UserHandler.ReadLockAction(x => x.GetContacts()).Items.Select(x => new CompletingUserViewModel(x.Value.ReadLockAction(rl => rl.Data.UserFirstName), x.Value.ReadLockAction(rl => rl.Data.UserLastName), x.Value.ReadLockAction(rl => rl.Data.UserEmail)));
                        // The existing autocomplete list is replaced only when the refreshed
                        // contacts are non-empty, so an empty result keeps the earlier entries.
                        if (friendsesEmail != null && friendsesEmail.Any())
                        {
                            MembersVM.FriendsesEmail = new ObservableCollection<CompletingUserViewModel>();
                            MembersVM.FriendsesEmail.AddRange(friendsesEmail);
                        }
                    };
                    RunOnGui(contactsModifiedTask);
                }
            });


            return true;
        }

        /// <summary>
        /// Returns true only when the tresor accepted the removal. Pending sources go through
        /// RemovePendingUser. Member sources are first looked up in the ready list by exact email
        /// match, and a miss returns false without calling RemoveUser.
        /// </summary>
        private bool kickoutUser(TresorModel intresor, string affectedUserEmail, KickoutSourceType sourceType)
        {
            bool success = false;

            // Pending and pending-link members have no ready membership, so they are removed
            // through the pending path.
            if (sourceType == KickoutSourceType.PendingMember || sourceType == KickoutSourceType.PendingLinkMember)
            {
                var ret = intresor.RemovePendingUser(affectedUserEmail);
                if (ret.IsError)
                {
                    CurrentUser.Global.Log(true, "Failed to remove pending user record: " + ret.ErrorString, WinguiErrorCodes.RemoveUserError, LogSeverity.Error, ret);
                }
                else
                {
                    success = true;
                }
            }
            else if (sourceType == KickoutSourceType.Member || sourceType == KickoutSourceType.LinkMember)
            {
                var ufList = intresor.GetReadyUserList();

                // This lookup compares emails exactly, unlike the case-insensitive lookup in
                // Kickout.
                GuiMemberData memberToKick = ufList.FirstOrDefault(x => x.Email == affectedUserEmail);
                if (memberToKick != null)
                {
                    var ret = intresor.RemoveUser(memberToKick.Email);
                    if (ret.IsError)
                    {
                        CurrentUser.Global.Log(true, "Failed to remove user: " + ret.ErrorString, WinguiErrorCodes.RemoveUserError, LogSeverity.Error, ret);
                    }
                    else
                    {
                        success = true;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Handlers are detached before CurrentUser is set to null, because the unsubscribe needs
        /// that reference. Any exception in the remaining teardown is swallowed so disposal
        /// completes.
        /// </summary>
        private void CleanMembersModel()
        {
            CurrentUser.SharePolicyChangedTo -= CurrentUser_SharePolicyChangedTo;
            try
            {
                CurrentUser = null;
                MembersVM.Deconfigure();
                MembersChangesJobs.Clear();
                // Each connection is disconnected and disposed so tresor_FullUserListChanged no
                // longer posts rebuilds for a model being torn down.
                if (fullUserconnections != null)
                {
                    foreach (var conn in fullUserconnections)
                    {
                        conn.Disconnect();
                        conn.SafeDispose();
                    }
                    fullUserconnections.Clear(); 
                }
                fullUserconnections = null;
                tresor = null;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Hands out the queued jobs and empties the queue; the returned list is a separate copy,
        /// so later queueing does not change it.
        /// </summary>
        public List<MembersChangesJob> GetJobsAndClear()
        {
            MembersChangesJob[] ret = new MembersChangesJob[MembersChangesJobs.Count];
            MembersChangesJobs.CopyTo(ret, 0);

            MembersChangesJobs.Clear();

            return ret.ToList();
        }


        /// <summary>
        /// The list-change event may be raised on another thread, so the rebuild is posted to the
        /// GUI dispatcher.
        /// </summary>
        private void tresor_FullUserListChanged()
        {
            RunOnGui(() => UpdateUserList(MembersVM.RMSTresor));
        }

        /// <summary>
        /// Maps the API permission to the UI role one to one; unlisted values give Unknown.
        /// </summary>
        public static WinGuiV4.ViewModel.Roles RoleFromPermission(PermissionType permType)
        {
            switch (permType)
            {
                case PermissionType.Unknown:
                    return WinGuiV4.ViewModel.Roles.Unknown;
                
                case PermissionType.Viewer:
                    return WinGuiV4.ViewModel.Roles.Viewer;
                
                case PermissionType.Editor:
                    return WinGuiV4.ViewModel.Roles.Editor;
                
                case PermissionType.Manager:
                    return WinGuiV4.ViewModel.Roles.Manager;
                
                case PermissionType.Owner:
                    return WinGuiV4.ViewModel.Roles.Owner;
                default:
                    return WinGuiV4.ViewModel.Roles.Unknown;
            } 
        }

        /// <summary>
        /// Same mapping as RoleFromPermission, for the tresor-level permission enum; unlisted
        /// values give Unknown.
        /// </summary>
        internal static WinGuiV4.ViewModel.Roles RoleFromTresorPermission(TresorPermissionType perm)
        {
            switch (perm)
            {
                case TresorPermissionType.Unknown:
                    return WinGuiV4.ViewModel.Roles.Unknown;

                case TresorPermissionType.Viewer:
                    return WinGuiV4.ViewModel.Roles.Viewer;

                case TresorPermissionType.Editor:
                    return WinGuiV4.ViewModel.Roles.Editor;

                case TresorPermissionType.Manager:
                    return WinGuiV4.ViewModel.Roles.Manager;

                case TresorPermissionType.Owner:
                    return WinGuiV4.ViewModel.Roles.Owner;
                default:
                    return WinGuiV4.ViewModel.Roles.Unknown;
            }
        }

        /// <summary>
        /// Inverse of RoleFromPermission, used when queueing permission-change jobs and when
        /// reading a link creator's role; unlisted roles give Unknown.
        /// </summary>
        public static PermissionType PermissionFromRole(WinGuiV4.ViewModel.Roles roleType)
        {
            switch (roleType)
            {
                case WinGuiV4.ViewModel.Roles.Viewer:
                    return PermissionType.Viewer;

                case WinGuiV4.ViewModel.Roles.Editor:
                    return PermissionType.Editor;

                case WinGuiV4.ViewModel.Roles.Manager:
                    return PermissionType.Manager;

                case WinGuiV4.ViewModel.Roles.Owner:
                    return PermissionType.Owner;

                case WinGuiV4.ViewModel.Roles.Unknown:
                    return PermissionType.Unknown;

                default:
                    return PermissionType.Unknown;
            }

        }

        /// <summary>
        /// Inverse of RoleFromTresorPermission; unlisted roles give Unknown.
        /// </summary>
        public static TresorPermissionType TresorPermissionFromRole(WinGuiV4.ViewModel.Roles value)
        {
            switch (value)
            {
                case WinGuiV4.ViewModel.Roles.Viewer:
                    return TresorPermissionType.Viewer;
                    
                case WinGuiV4.ViewModel.Roles.Editor:
                    return TresorPermissionType.Editor;

                case WinGuiV4.ViewModel.Roles.Manager:
                    return TresorPermissionType.Manager;

                case WinGuiV4.ViewModel.Roles.Owner:
                    return TresorPermissionType.Owner;

                case WinGuiV4.ViewModel.Roles.Unknown:
                    return TresorPermissionType.Unknown;

                default:
                    return TresorPermissionType.Unknown;
            }

        }

        /// <summary>
        /// Posts the action to the members view model's dispatcher without waiting. If the view
        /// model or its dispatcher is null, the action is dropped and never runs.
        /// </summary>
        public void RunOnGui(Action guiTask)
        {
            MembersViewModel vm = MembersVM;
            if (vm != null)
            {
                var dispatcher = vm.Dispatcher;
                if (dispatcher != null)
                {
                    dispatcher.BeginInvoke(guiTask, DispatcherPriority.Normal);
                }
            }
        }

        /// <summary>
        /// Destroys every invite model still on the stack one at a time, blocking on each until its
        /// destruction finishes.
        /// </summary>
        public override void BeforeStopEverything()
        {
            while (inviteStack.Count != 0)
            {
                var invitationModel = inviteStack.Pop();
                invitationModel.DestroyAsync().Wait();
            }
        }

        /// <summary>
        /// Dispose only runs the member-model cleanup.
        /// </summary>
        public override void Dispose()
        {
            CleanMembersModel();
        }

        /// <summary>
        /// Drops queued role-change jobs without returning them; MembersChangesJobs must already
        /// exist, which ConfigureMembersVM ensures.
        /// </summary>
        internal void CleanMembersJobs()
        {
            MembersChangesJobs.Clear();
        }
    }
}
