using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DotNetApiInterface;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// First page of the share dialog: the members of the tresor with their roles, the pending invitations,
    /// the invitation links and the tresor's live link.
    /// </summary>
    public class ShareMainViewModel : ViewModelBase, IShareChildViewModel, IMemberHost
    {
        public ShareViewModel HostVM { get; set; }

        private ICommand openUserInviteCommand;
        public ICommand OpenUserInviteCommand
        {
            get { return this.openUserInviteCommand; }
            set { if (!ReferenceEquals(this.openUserInviteCommand, value)) { this.openUserInviteCommand = value; NotifyPropertyChanged("OpenUserInviteCommand"); } }
        }

        private ICommand openLinkInviteCommand;
        public ICommand OpenLinkInviteCommand
        {
            get { return this.openLinkInviteCommand; }
            set { if (!ReferenceEquals(this.openLinkInviteCommand, value)) { this.openLinkInviteCommand = value; NotifyPropertyChanged("OpenLinkInviteCommand"); } }
        }

        private ICommand exitMembersCommand;
        public ICommand ExitMembersCommand
        {
            get { return this.exitMembersCommand; }
            set { if (!ReferenceEquals(this.exitMembersCommand, value)) { this.exitMembersCommand = value; NotifyPropertyChanged("ExitMembersCommand"); } }
        }

        private ICommand editInvitationLinkCommand;
        public ICommand EditInvitationLinkCommand
        {
            get { return this.editInvitationLinkCommand; }
            set { if (!ReferenceEquals(this.editInvitationLinkCommand, value)) { this.editInvitationLinkCommand = value; NotifyPropertyChanged("EditInvitationLinkCommand"); } }
        }

        private ICommand revokeLinkCommand;
        public ICommand RevokeLinkCommand
        {
            get { return this.revokeLinkCommand; }
            set { if (!ReferenceEquals(this.revokeLinkCommand, value)) { this.revokeLinkCommand = value; NotifyPropertyChanged("RevokeLinkCommand"); } }
        }

        private ICommand changeRoleCommand;
        public ICommand ChangeRoleCommand
        {
            get { return this.changeRoleCommand; }
            set { if (!ReferenceEquals(this.changeRoleCommand, value)) { this.changeRoleCommand = value; NotifyPropertyChanged("ChangeRoleCommand"); } }
        }

        private ICommand kickout;
        public ICommand Kickout
        {
            get { return this.kickout; }
            set { if (!ReferenceEquals(this.kickout, value)) { this.kickout = value; NotifyPropertyChanged("Kickout"); } }
        }

        private ICommand ackExpiredInvitationLinkCommand;
        public ICommand AckExpiredInvitationLinkCommand
        {
            get { return this.ackExpiredInvitationLinkCommand; }
            set { if (!ReferenceEquals(this.ackExpiredInvitationLinkCommand, value)) { this.ackExpiredInvitationLinkCommand = value; NotifyPropertyChanged("AckExpiredInvitationLinkCommand"); } }
        }

        public ICommand RemoveInvitationFromList { get; set; }

        private ObservableCollection<MemberBaseViewModel> members = new ObservableCollection<MemberBaseViewModel>();
        public ObservableCollection<MemberBaseViewModel> Members
        {
            get { return this.members; }
            set { if (!ReferenceEquals(this.members, value)) { this.members = value; NotifyPropertyChanged("Members"); } }
        }

        private ObservableCollection<RolesViewModel> availableRoles = new ObservableCollection<RolesViewModel>();
        public ObservableCollection<RolesViewModel> AvailableRoles
        {
            get { return this.availableRoles; }
            set { if (!ReferenceEquals(this.availableRoles, value)) { this.availableRoles = value; NotifyPropertyChanged("AvailableRoles"); } }
        }

        private RolesViewModel selectedNewRole;
        public RolesViewModel SelectedNewRole
        {
            get { return this.selectedNewRole; }
            set { if (!ReferenceEquals(this.selectedNewRole, value)) { this.selectedNewRole = value; NotifyPropertyChanged("SelectedNewRole"); } }
        }

        private bool canInviteAtAll;
        public bool CanInviteAtAll
        {
            get { return this.canInviteAtAll; }
            set { if (this.canInviteAtAll != value) { this.canInviteAtAll = value; NotifyPropertyChanged("CanInviteAtAll"); } }
        }

        private bool invitationDisabledByPolicy;
        public bool InvitationDisabledByPolicy
        {
            get { return this.invitationDisabledByPolicy; }
            set { if (this.invitationDisabledByPolicy != value) { this.invitationDisabledByPolicy = value; NotifyPropertyChanged("InvitationDisabledByPolicy"); } }
        }

        private bool linkCreationDisabledByPolicy;
        public bool LinkCreationDisabledByPolicy
        {
            get { return this.linkCreationDisabledByPolicy; }
            set { if (this.linkCreationDisabledByPolicy != value) { this.linkCreationDisabledByPolicy = value; NotifyPropertyChanged("LinkCreationDisabledByPolicy"); } }
        }

        private int validMemberCount;
        public int ValidMemberCount
        {
            get { return this.validMemberCount; }
            set { if (this.validMemberCount != value) { this.validMemberCount = value; NotifyPropertyChanged("ValidMemberCount"); } }
        }

        private int pendingMemberCount;
        public int PendingMemberCount
        {
            get { return this.pendingMemberCount; }
            set { if (this.pendingMemberCount != value) { this.pendingMemberCount = value; NotifyPropertyChanged("PendingMemberCount"); } }
        }

        private bool hasLink;
        public bool HasLink
        {
            get { return this.hasLink; }
            set { if (this.hasLink != value) { this.hasLink = value; NotifyPropertyChanged("HasLink"); } }
        }

        private IRuntimeId linkId;
        public IRuntimeId LinkId
        {
            get { return this.linkId; }
            set { if (!ReferenceEquals(this.linkId, value)) { this.linkId = value; NotifyPropertyChanged("LinkId"); } }
        }

        private string linkUrl;
        public string LinkUrl
        {
            get { return this.linkUrl; }
            set { if (!string.Equals(this.linkUrl, value, StringComparison.Ordinal)) { this.linkUrl = value; NotifyPropertyChanged("LinkUrl"); } }
        }

        private DateTime linkCreationDate;
        public DateTime LinkCreationDate
        {
            get { return this.linkCreationDate; }
            set { if (this.linkCreationDate != value) { this.linkCreationDate = value; NotifyPropertyChanged("LinkCreationDate"); } }
        }

        private DateTime linkExpirationDate;
        public DateTime LinkExpirationDate
        {
            get { return this.linkExpirationDate; }
            set { if (this.linkExpirationDate != value) { this.linkExpirationDate = value; NotifyPropertyChanged("LinkExpirationDate"); } }
        }

        private bool linkHasExpiration;
        public bool LinkHasExpiration
        {
            get { return this.linkHasExpiration; }
            set { if (this.linkHasExpiration != value) { this.linkHasExpiration = value; NotifyPropertyChanged("LinkHasExpiration"); } }
        }

        private bool linkHasPassword;
        public bool LinkHasPassword
        {
            get { return this.linkHasPassword; }
            set { if (this.linkHasPassword != value) { this.linkHasPassword = value; NotifyPropertyChanged("LinkHasPassword"); } }
        }

        private string linkCreatorEmail;
        public string LinkCreatorEmail
        {
            get { return this.linkCreatorEmail; }
            set { if (!string.Equals(this.linkCreatorEmail, value, StringComparison.Ordinal)) { this.linkCreatorEmail = value; NotifyPropertyChanged("LinkCreatorEmail"); } }
        }

        private string linkCreatorFirstName;
        public string LinkCreatorFirstName
        {
            get { return this.linkCreatorFirstName; }
            set { if (!string.Equals(this.linkCreatorFirstName, value, StringComparison.Ordinal)) { this.linkCreatorFirstName = value; NotifyPropertyChanged("LinkCreatorFirstName"); } }
        }

        private string linkCreatorLastName;
        public string LinkCreatorLastName
        {
            get { return this.linkCreatorLastName; }
            set { if (!string.Equals(this.linkCreatorLastName, value, StringComparison.Ordinal)) { this.linkCreatorLastName = value; NotifyPropertyChanged("LinkCreatorLastName"); } }
        }


        // The older members screen (old_Members): adding an e-mail, applying the role changes, the link button, its answer.
        public ICommand InsertInviteCommand { get; set; }

        public ICommand ApplyChangesCommand { get; set; }

        public ICommand GetLinkCommand { get; set; }

        public bool MyDialogResult { get; set; }

        private bool acceptEnabled;
        public bool AcceptEnabled
        {
            get { return this.acceptEnabled; }
            set { if (this.acceptEnabled != value) { this.acceptEnabled = value; NotifyPropertyChanged("AcceptEnabled"); } }
        }

        /// <summary>The changes of the older members screen were accepted.</summary>
        public event Action ChangesAccepted;

        public void FireChangesAccepted()
        {
            ChangesAccepted?.Invoke();
        }

        public bool IsOwnerEnabled { get { return AvailableRoles.Any(x => x.Role == Roles.Owner && x.IsEnabled); } }
        public bool IsManagerEnabled { get { return AvailableRoles.Any(x => x.Role == Roles.Manager && x.IsEnabled); } }
        public bool IsEditorEnabled { get { return AvailableRoles.Any(x => x.Role == Roles.Editor && x.IsEnabled); } }
        public bool IsReaderEnabled { get { return AvailableRoles.Any(x => x.Role == Roles.Viewer && x.IsEnabled); } }

        /// <summary>
        /// Orders the list: the members by role (owner first) and name, then the pending members, then the invitation links.
        /// </summary>
        public void ReSort()
        {
            var sorted = Members.OrderBy(x => x is InvitationLinkMemberViewModel ? 2 : (x as MemberViewModel)?.IsPending == true ? 1 : 0)
                .ThenByDescending(x => { var r = (x as MemberViewModel)?.InitialRole ?? Roles.Unknown; return r == Roles.Unknown ? -1 : (int)r; })
                .ThenBy(x => (x as MemberViewModel)?.GuiName ?? "", StringComparer.CurrentCultureIgnoreCase)
                .ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                int old = Members.IndexOf(sorted[i]);
                if (old != i)
                {
                    Members.Move(old, i);
                }
            }
        }
    }
}
