using System;
using DotNetApiInterface;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// An invitation to a tresor that the user sent and that is not accepted yet.
    /// </summary>
    public class PendingMemberViewModel : PendingMemberViewModelBase, ISelectedContentOperator
    {
        private string tresorName;
        public string TresorName
        {
            get { return this.tresorName; }
            set { if (!string.Equals(this.tresorName, value, StringComparison.Ordinal)) { this.tresorName = value; NotifyPropertyChanged("TresorName"); } }
        }

        private IRuntimeId tresorId;
        public IRuntimeId TresorId
        {
            get { return this.tresorId; }
            set { if (!ReferenceEquals(this.tresorId, value)) { this.tresorId = value; NotifyPropertyChanged("TresorId"); } }
        }

        private Roles invitedRole;
        public Roles InvitedRole
        {
            get { return this.invitedRole; }
            set { if (this.invitedRole != value) { this.invitedRole = value; NotifyPropertyChanged("InvitedRole"); } }
        }

        private bool canRevokeInvitation;
        public bool CanRevokeInvitation
        {
            get { return this.canRevokeInvitation; }
            set { if (this.canRevokeInvitation != value) { this.canRevokeInvitation = value; NotifyPropertyChanged("CanRevokeInvitation"); } }
        }


        public PendingMemberViewModel(string firstName, string lastName, string email, string tresorName, IRuntimeId tresorId, PendingViewModel host)
            : base(firstName, lastName, email, host)
        {
            TresorName = tresorName;
            TresorId = tresorId;
        }

        public SelectedContentType GetContentType()
        {
            return SelectedContentType.PendingMember;
        }
    }
}
