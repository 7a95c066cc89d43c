using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Inviting members to a tresor from the share dialog: the e-mails, the role they get, an optional message,
    /// and the invitation link made for those who could not be invited directly.
    /// </summary>
    public class InviteMembersViewModel : ViewModelBase, IShareChildViewModel
    {
        public ShareViewModel HostVM { get; set; }

        public ICommand SendInvitation { get; set; }

        public ICommand SendLinkEmailCommand { get; set; }

        private ObservableCollection<CompletingUserViewModel> friendsesEmail = new ObservableCollection<CompletingUserViewModel>();
        public ObservableCollection<CompletingUserViewModel> FriendsesEmail
        {
            get { return this.friendsesEmail; }
            set { if (!ReferenceEquals(this.friendsesEmail, value)) { this.friendsesEmail = value; NotifyPropertyChanged("FriendsesEmail"); } }
        }

        private ObservableCollection<NewMemberViewModel> newUsers = new ObservableCollection<NewMemberViewModel>();
        public ObservableCollection<NewMemberViewModel> NewUsers
        {
            get { return this.newUsers; }
            set { if (!ReferenceEquals(this.newUsers, value)) { this.newUsers = value; NotifyPropertyChanged("NewUsers"); } }
        }

        private ObservableCollection<string> notInvitedMembers = new ObservableCollection<string>();
        public ObservableCollection<string> NotInvitedMembers
        {
            get { return this.notInvitedMembers; }
            set { if (!ReferenceEquals(this.notInvitedMembers, value)) { this.notInvitedMembers = value; NotifyPropertyChanged("NotInvitedMembers"); } }
        }

        private ObservableCollection<RolesViewModel> availableRoles = new ObservableCollection<RolesViewModel>();
        public ObservableCollection<RolesViewModel> AvailableRoles
        {
            get { return this.availableRoles; }
            set { if (!ReferenceEquals(this.availableRoles, value)) { this.availableRoles = value; NotifyPropertyChanged("AvailableRoles"); } }
        }

        private RolesViewModel selectedNewRole = new RolesViewModel(Roles.Editor);
        public RolesViewModel SelectedNewRole
        {
            get { return this.selectedNewRole; }
            set { if (!ReferenceEquals(this.selectedNewRole, value)) { this.selectedNewRole = value; NotifyPropertyChanged("SelectedNewRole"); } }
        }

        private string optionalShareMessage;
        public string OptionalShareMessage
        {
            get { return this.optionalShareMessage; }
            set { if (!string.Equals(this.optionalShareMessage, value, StringComparison.Ordinal)) { this.optionalShareMessage = value; NotifyPropertyChanged("OptionalShareMessage"); } }
        }

        private bool comingFromNewTresorDialog;
        public bool ComingFromNewTresorDialog
        {
            get { return this.comingFromNewTresorDialog; }
            set { if (this.comingFromNewTresorDialog != value) { this.comingFromNewTresorDialog = value; NotifyPropertyChanged("ComingFromNewTresorDialog"); } }
        }

        private bool inviting;
        public bool Inviting
        {
            get { return this.inviting; }
            set { if (this.inviting != value) { this.inviting = value; NotifyPropertyChanged("Inviting"); } }
        }

        private bool isInviteMode = true;
        public bool IsInviteMode
        {
            get { return this.isInviteMode; }
            set { if (this.isInviteMode != value) { this.isInviteMode = value; NotifyPropertyChanged("IsInviteMode"); } }
        }

        private bool isLinkGenerating;
        public bool IsLinkGenerating
        {
            get { return this.isLinkGenerating; }
            set { if (this.isLinkGenerating != value) { this.isLinkGenerating = value; NotifyPropertyChanged("IsLinkGenerating"); } }
        }

        private bool isLinkCopied;
        public bool IsLinkCopied
        {
            get { return this.isLinkCopied; }
            set { if (this.isLinkCopied != value) { this.isLinkCopied = value; NotifyPropertyChanged("IsLinkCopied"); } }
        }

        private string link;
        public string Link
        {
            get { return this.link; }
            set { if (!string.Equals(this.link, value, StringComparison.Ordinal)) { this.link = value; NotifyPropertyChanged("Link"); } }
        }

        private bool isOutlookConfigured;
        public bool IsOutlookConfigured
        {
            get { return this.isOutlookConfigured; }
            set { if (this.isOutlookConfigured != value) { this.isOutlookConfigured = value; NotifyPropertyChanged("IsOutlookConfigured"); } }
        }


        /// <summary>There is someone to invite.</summary>
        public bool HasNewUsers { get { return NewUsers.Count > 0; } }

        /// <summary>E-mails or a message were entered and not sent.</summary>
        public bool HasUnsavedChanges { get { return NewUsers.Count > 0 || !string.IsNullOrEmpty(OptionalShareMessage); } }

        /// <summary>Adds an e-mail to those to invite, once.</summary>
        public void AddNewUser(string email)
        {
            if (NewUsers.Any(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase)))
                return;
            NewUsers.Add(new NewMemberViewModel(email));
            NotifyPropertyChanged("HasNewUsers");
        }

        /// <summary>
        /// The roles the user may hand out in this tresor: manager for the owner; editor and viewer, which a Basic plan doesn't allow (they run the upgrade prompt).
        /// </summary>
        internal async Task RefreshAvailableRoles(TresorModel tresor, bool isFree, Func<Task> upgrade)
        {
            var perm = await tresor.GetMyPermission();
            var roles = new ObservableCollection<RolesViewModel> { new RolesViewModel(Roles.Manager, perm == TresorPermissionType.Owner),
                new RolesViewModel(Roles.Editor, !isFree, upgrade), new RolesViewModel(Roles.Viewer, !isFree, upgrade) };
            var selected = SelectedNewRole?.Role ?? Roles.Editor;
            AvailableRoles = roles;
            SelectedNewRole = roles.FirstOrDefault(x => x.Role == selected && x.IsEnabled) ?? roles.FirstOrDefault(x => x.IsEnabled) ?? roles.First(x => x.Role == selected);
        }
    }
}
