namespace DotNetApiInterface.Enums
{
    /// Why a pending tresor invitation notifies the user (APendingTresorData.NotificationType).
    public enum NotificationType : uint
    {
        None,
        Unknown,
        PermissionDenied,
        InviteeDeclined,
        InviteeRemoved,
        InviteeInTresor,
        InviteeUnbound,
        InviteeUnknown,
        InviteeAlreadyMember,
        InviterLeft,
        InviterRemoved,
        InviterDeleted,
        InviterUnknown,
        InvitationExpired,
        InvitationUnbound,
        InvitationExpiredFromInviter,
        InvitationUnboundFromInviter
    }
}
