using WinGuiV4.Utilities;
using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// An invitation link of a tresor in its members list; two entries are the same when they name the same link.
    /// </summary>
    public class InvitationLinkMemberViewModel : MemberBaseViewModel, ILinkViewModel
    {
        public IMemberHost Host { get; private set; }

        private IRuntimeId id;
        public IRuntimeId Id
        {
            get { return this.id; }
            set { if (!ReferenceEquals(this.id, value)) { this.id = value; NotifyPropertyChanged("Id"); } }
        }

        private IRuntimeId tresorId;
        public IRuntimeId TresorId
        {
            get { return this.tresorId; }
            set { if (!ReferenceEquals(this.tresorId, value)) { this.tresorId = value; NotifyPropertyChanged("TresorId"); } }
        }

        private LinkTypes linkType = LinkTypes.OldTresorInvitationLink;
        public LinkTypes LinkType
        {
            get { return this.linkType; }
            set { if (this.linkType != value) { this.linkType = value; NotifyPropertyChanged("LinkType"); } }
        }

        private bool isHighlighted;
        public bool IsHighlighted
        {
            get { return this.isHighlighted; }
            set { if (this.isHighlighted != value) { this.isHighlighted = value; NotifyPropertyChanged("IsHighlighted"); } }
        }

        private string tresorName;
        public string TresorName
        {
            get { return this.tresorName; }
            set { if (!string.Equals(this.tresorName, value, StringComparison.Ordinal)) { this.tresorName = value; NotifyPropertyChanged("TresorName"); } }
        }

        private string url;
        public string Url
        {
            get { return this.url; }
            set { if (!string.Equals(this.url, value, StringComparison.Ordinal)) { this.url = value; NotifyPropertyChanged("Url"); } }
        }

        private string creatorFirstName;
        public string CreatorFirstName
        {
            get { return this.creatorFirstName; }
            set { if (!string.Equals(this.creatorFirstName, value, StringComparison.Ordinal)) { this.creatorFirstName = value; NotifyPropertyChanged("CreatorFirstName"); } }
        }

        private string creatorLastName;
        public string CreatorLastName
        {
            get { return this.creatorLastName; }
            set { if (!string.Equals(this.creatorLastName, value, StringComparison.Ordinal)) { this.creatorLastName = value; NotifyPropertyChanged("CreatorLastName"); } }
        }

        private string creatorDisplayName;
        public string CreatorDisplayName
        {
            get { return this.creatorDisplayName; }
            set { if (!string.Equals(this.creatorDisplayName, value, StringComparison.Ordinal)) { this.creatorDisplayName = value; NotifyPropertyChanged("CreatorDisplayName"); } }
        }

        private DateTime creationDate;
        public DateTime CreationDate
        {
            get { return this.creationDate; }
            set { if (this.creationDate != value) { this.creationDate = value; NotifyPropertyChanged("CreationDate"); } }
        }

        private DateTime expirationDate;
        public DateTime ExpirationDate
        {
            get { return this.expirationDate; }
            set { if (this.expirationDate != value) { this.expirationDate = value; NotifyPropertyChanged("ExpirationDate"); } }
        }

        private bool hasExpirationDate;
        public bool HasExpirationDate
        {
            get { return this.hasExpirationDate; }
            set { if (this.hasExpirationDate != value) { this.hasExpirationDate = value; NotifyPropertyChanged("HasExpirationDate"); } }
        }

        private bool isSelf;
        public bool IsSelf
        {
            get { return this.isSelf; }
            set { if (this.isSelf != value) { this.isSelf = value; NotifyPropertyChanged("IsSelf"); } }
        }

        private bool canRemove;
        public bool CanRemove
        {
            get { return this.canRemove; }
            set { if (this.canRemove != value) { this.canRemove = value; NotifyPropertyChanged("CanRemove"); } }
        }

        private RolesViewModel selectedNewRole;
        public RolesViewModel SelectedNewRole
        {
            get { return this.selectedNewRole; }
            set { if (!ReferenceEquals(this.selectedNewRole, value)) { this.selectedNewRole = value; NotifyPropertyChanged("SelectedNewRole"); } }
        }


        public bool IsInvitationLink { get { return true; } }

        /// <summary>The link has an expiration date that has passed.</summary>
        public bool IsExpired { get { return HasExpirationDate && ExpirationDate.ToUniversalTime() < DateTime.UtcNow; } }

        public InvitationLinkMemberViewModel(AInvitationLinkData data, IRuntimeId id, string tresorName, IRuntimeId tresorId, IMemberHost host, TresorPermissionType perm
            , TresorPermissionType myPerm, bool isSelf, string creatorFirstName, string creatorLastName, string creatorDisplayName)
        {
            Host = host;
            Id = id;
            TresorId = tresorId;
            TresorName = tresorName;
            Url = data.Url.ToStringFromSecureString();
            CreationDate = data.CreationDate;
            HasExpirationDate = data.HasExpirationDate;
            ExpirationDate = data.ExpirationDate;
            IsSelf = isSelf;
            CreatorFirstName = creatorFirstName;
            CreatorLastName = creatorLastName;
            CreatorDisplayName = creatorDisplayName;
            CanRemove = isSelf || myPerm == TresorPermissionType.Owner || myPerm == TresorPermissionType.Manager;
            SelectedNewRole = new RolesViewModel(roleOf(perm), false);
        }

        private static Roles roleOf(TresorPermissionType perm)
        {
            switch (perm)
            {
                case TresorPermissionType.Viewer: return Roles.Viewer;
                case TresorPermissionType.Editor: return Roles.Editor;
                case TresorPermissionType.Manager: return Roles.Manager;
                case TresorPermissionType.Owner: return Roles.Owner;
                default: return Roles.Unknown;
            }
        }

        public SelectedContentType GetContentType()
        {
            return SelectedContentType.InvitationLink;
        }

        public bool Equals(ILinkViewModel other)
        {
            return other != null && other.IsInvitationLink && Equals(Id, other.Id);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ILinkViewModel);
        }

        public override int GetHashCode()
        {
            return Id?.GetHashCode() ?? 0;
        }
    }
}
