using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// A pending invitation to a tresor (from the core's tresor data): shown in the tresor list and the tray.
    /// </summary>
    public class PendingTresorModel
    {
        public PendingTresorModel(ATresorData data)
        {
            TresorId = data.ID;
            TresorName = data.DisplayName;
            UniqueId = data.ContainerID;
            InviterEmail = data.InviterEmail;
            InviterName = ((data.InviterFirstName ?? "") + " " + (data.InviterLastName ?? "")).Trim();
            Permission = data.Permission;
            ShareMessage = data.InvitationMessage;
            MembershipState = data.MembershipState;
            ExpirationDate = data.InvitationExpirationDate;
        }

        public IRuntimeId TresorId { get; private set; }

        public string TresorName { get; private set; }

        public string UniqueId { get; private set; }

        public string InviterName { get; private set; }

        public string InviterEmail { get; private set; }

        public TresorPermissionType Permission { get; private set; }

        public string ShareMessage { get; private set; }

        public TresorMembershipState MembershipState { get; private set; }

        public DateTime ExpirationDate { get; private set; }
    }

    /// <summary>
    /// A file of the user's tresors that changed lately (the tray balloon lists them).
    /// </summary>
    public class RecentlyChangedFile
    {
        public string TresorName { get; set; }

        public string RelPath { get; set; }
    }
}
