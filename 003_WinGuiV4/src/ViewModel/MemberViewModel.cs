using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A member (or pending member) of a tresor in the share dialog, with the roles it can be given.
    /// </summary>
    public class MemberViewModel : MemberBaseViewModel
    {
        public IMemberHost Host { get; private set; }

        private string name;
        public string Name
        {
            get { return this.name; }
            set { if (!string.Equals(this.name, value, StringComparison.Ordinal)) { this.name = value; NotifyPropertyChanged("Name"); } }
        }

        private string firstName;
        public string FirstName
        {
            get { return this.firstName; }
            set { if (!string.Equals(this.firstName, value, StringComparison.Ordinal)) { this.firstName = value; NotifyPropertyChanged("FirstName"); } }
        }

        private string lastName;
        public string LastName
        {
            get { return this.lastName; }
            set { if (!string.Equals(this.lastName, value, StringComparison.Ordinal)) { this.lastName = value; NotifyPropertyChanged("LastName"); } }
        }

        private string email;
        public string Email
        {
            get { return this.email; }
            set { if (!string.Equals(this.email, value, StringComparison.Ordinal)) { this.email = value; NotifyPropertyChanged("Email"); } }
        }

        private Roles initialRole;
        public Roles InitialRole
        {
            get { return this.initialRole; }
            set { if (this.initialRole != value) { this.initialRole = value; NotifyPropertyChanged("InitialRole"); } }
        }

        private RolesViewModel selectedNewRole;
        public RolesViewModel SelectedNewRole
        {
            get { return this.selectedNewRole; }
            set { if (!ReferenceEquals(this.selectedNewRole, value)) { this.selectedNewRole = value; NotifyPropertyChanged("SelectedNewRole"); } }
        }

        private ObservableCollection<RolesViewModel> availableRoles;
        public ObservableCollection<RolesViewModel> AvailableRoles
        {
            get { return this.availableRoles; }
            set { if (!ReferenceEquals(this.availableRoles, value)) { this.availableRoles = value; NotifyPropertyChanged("AvailableRoles"); } }
        }

        private bool kickoutPossible;
        public bool KickoutPossible
        {
            get { return this.kickoutPossible; }
            set { if (this.kickoutPossible != value) { this.kickoutPossible = value; NotifyPropertyChanged("KickoutPossible"); } }
        }

        private bool roleChangePossible;
        public bool RoleChangePossible
        {
            get { return this.roleChangePossible; }
            set { if (this.roleChangePossible != value) { this.roleChangePossible = value; NotifyPropertyChanged("RoleChangePossible"); } }
        }

        private bool readOnly;
        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { if (this.readOnly != value) { this.readOnly = value; NotifyPropertyChanged("ReadOnly"); } }
        }

        private bool isPending;
        public bool IsPending
        {
            get { return this.isPending; }
            set { if (this.isPending != value) { this.isPending = value; NotifyPropertyChanged("IsPending"); } }
        }

        private bool isChanging;
        public bool IsChanging
        {
            get { return this.isChanging; }
            set { if (this.isChanging != value) { this.isChanging = value; NotifyPropertyChanged("IsChanging"); } }
        }

        private bool isYou;
        public bool IsYou
        {
            get { return this.isYou; }
            set { if (this.isYou != value) { this.isYou = value; NotifyPropertyChanged("IsYou"); } }
        }

        private bool isLinkMember;
        public bool IsLinkMember
        {
            get { return this.isLinkMember; }
            set { if (this.isLinkMember != value) { this.isLinkMember = value; NotifyPropertyChanged("IsLinkMember"); } }
        }

        private string linkUrl;
        public string LinkUrl
        {
            get { return this.linkUrl; }
            set { if (!string.Equals(this.linkUrl, value, StringComparison.Ordinal)) { this.linkUrl = value; NotifyPropertyChanged("LinkUrl"); } }
        }

        private string notification;
        public string Notification
        {
            get { return this.notification; }
            set { if (!string.Equals(this.notification, value, StringComparison.Ordinal)) { this.notification = value; NotifyPropertyChanged("Notification"); } }
        }

        private bool isRMSUser;
        public bool IsRMSUser
        {
            get { return this.isRMSUser; }
            set { if (this.isRMSUser != value) { this.isRMSUser = value; NotifyPropertyChanged("IsRMSUser"); } }
        }

        private bool settingRMSRight;
        public bool SettingRMSRight
        {
            get { return this.settingRMSRight; }
            set { if (this.settingRMSRight != value) { this.settingRMSRight = value; NotifyPropertyChanged("SettingRMSRight"); } }
        }


        /// <summary>The role box is being set from code (older members screen), not by the user.</summary>
        public bool IsRoleModificationDisabled { get; set; }

        /// <summary>The name shown: the display name, else first and last name, else the e-mail.</summary>
        public string GuiName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Name))
                    return Name;
                var full = ((FirstName ?? "") + " " + (LastName ?? "")).Trim();
                return string.IsNullOrEmpty(full) ? Email : full;
            }
        }

        public MemberViewModel(string displayName, string firstName, string lastName, string email, bool kickoutPossible, RolesViewModel initRole, List<RolesViewModel> enabledRoles, IMemberHost host)
        {
            Host = host;
            Name = displayName;
            FirstName = firstName;
            LastName = lastName;
            Email = email;
            KickoutPossible = kickoutPossible;
            InitialRole = initRole.Role;
            AvailableRoles = new ObservableCollection<RolesViewModel>(enabledRoles);
            RoleChangePossible = AvailableRoles.Count > 0;
            SelectedNewRole = AvailableRoles.FirstOrDefault(x => x.Role == initRole.Role) ?? initRole;
        }

        public override void Clear()
        {
            AvailableRoles.Clear();
        }
    }
}
