using System;
using DotNetApiInterface.Enums;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The details of an invitation to a tresor: who invited, with which role and message; it can be accepted while it is valid.
    /// </summary>
    public class MoreInvitationInfoViewModel : ViewModelBase
    {
        private string tresorName;
        public string TresorName
        {
            get { return this.tresorName; }
            set { if (!string.Equals(this.tresorName, value, StringComparison.Ordinal)) { this.tresorName = value; NotifyPropertyChanged("TresorName"); } }
        }

        private string inviterName;
        public string InviterName
        {
            get { return this.inviterName; }
            set { if (!string.Equals(this.inviterName, value, StringComparison.Ordinal)) { this.inviterName = value; NotifyPropertyChanged("InviterName"); } }
        }

        private string inviterEmail;
        public string InviterEmail
        {
            get { return this.inviterEmail; }
            set { if (!string.Equals(this.inviterEmail, value, StringComparison.Ordinal)) { this.inviterEmail = value; NotifyPropertyChanged("InviterEmail"); } }
        }

        private Roles role;
        public Roles Role
        {
            get { return this.role; }
            set { if (this.role != value) { this.role = value; NotifyPropertyChanged("Role"); } }
        }

        private string shareMessage;
        public string ShareMessage
        {
            get { return this.shareMessage; }
            set { if (!string.Equals(this.shareMessage, value, StringComparison.Ordinal)) { this.shareMessage = value; NotifyPropertyChanged("ShareMessage"); } }
        }

        private bool canAccept;
        public bool CanAccept
        {
            get { return this.canAccept; }
            set { if (this.canAccept != value) { this.canAccept = value; NotifyPropertyChanged("CanAccept"); } }
        }

        private TresorMembershipState membershipState;
        public TresorMembershipState MembershipState
        {
            get { return this.membershipState; }
            set { if (!ReferenceEquals(this.membershipState, value)) { this.membershipState = value; NotifyPropertyChanged("MembershipState"); } }
        }


        public bool HasShareMessage { get { return !string.IsNullOrEmpty(ShareMessage); } }

        public MoreInvitationInfoViewModel(string tresorName, string inviterName, string inviterEmail, Roles role, string shareMessage, bool canAccept, TresorMembershipState membershipState)
        {
            TresorName = tresorName;
            InviterName = inviterName;
            InviterEmail = inviterEmail;
            Role = role;
            ShareMessage = shareMessage;
            CanAccept = canAccept;
            MembershipState = membershipState;
        }
    }
}
