using System;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// An invitation to join a business (domain), or to accept its new recovery key (IsUpdate), with the key's fingerprint.
    /// </summary>
    public class BusinessInvitationViewModel : ViewModelBase
    {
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

        private string domainName;
        public string DomainName
        {
            get { return this.domainName; }
            set { if (!string.Equals(this.domainName, value, StringComparison.Ordinal)) { this.domainName = value; NotifyPropertyChanged("DomainName"); } }
        }

        private string groupName;
        public string GroupName
        {
            get { return this.groupName; }
            set { if (!string.Equals(this.groupName, value, StringComparison.Ordinal)) { this.groupName = value; NotifyPropertyChanged("GroupName"); } }
        }

        private string userEmail;
        public string UserEmail
        {
            get { return this.userEmail; }
            set { if (!string.Equals(this.userEmail, value, StringComparison.Ordinal)) { this.userEmail = value; NotifyPropertyChanged("UserEmail"); } }
        }

        private string oldAdminEmail;
        public string OldAdminEmail
        {
            get { return this.oldAdminEmail; }
            set { if (!string.Equals(this.oldAdminEmail, value, StringComparison.Ordinal)) { this.oldAdminEmail = value; NotifyPropertyChanged("OldAdminEmail"); } }
        }

        private bool isUpdate;
        public bool IsUpdate
        {
            get { return this.isUpdate; }
            set { if (this.isUpdate != value) { this.isUpdate = value; NotifyPropertyChanged("IsUpdate"); } }
        }

        private string publicKey;
        public string PublicKey
        {
            get { return this.publicKey; }
            set { if (!string.Equals(this.publicKey, value, StringComparison.Ordinal)) { this.publicKey = value; NotifyPropertyChanged("PublicKey"); } }
        }

        private bool hasPublicKey;
        public bool HasPublicKey
        {
            get { return this.hasPublicKey; }
            set { if (this.hasPublicKey != value) { this.hasPublicKey = value; NotifyPropertyChanged("HasPublicKey"); } }
        }


        public BusinessInvitationViewModel(string inviterName, string inviterEmail, string domainName, string groupName, string userEmail, string oldAdminEmail)
        {
            InviterName = inviterName;
            InviterEmail = inviterEmail;
            DomainName = domainName;
            GroupName = groupName;
            UserEmail = userEmail;
            OldAdminEmail = oldAdminEmail;
        }
    }
}
