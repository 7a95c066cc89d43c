/*
 * Membership states of a tresor user, as a uint from None = 0 through Unknown = 7.
 */
namespace DotNetApiInterface.Enums
{
    public enum TresorMembershipState : uint
    {
        None = 0,
        Invited,
        TresorDeleted,
        Member,
        KickedOut,
        InviteRevoked,
        UserDeleted,
        Unknown,
        // Names the GUI uses
        NeverSet = None,
        InvitationPending = Invited,
        Pending = Invited,
        InviterRevoked = InviteRevoked,
        InvitationAccepted = Member,
        Removed = KickedOut,
        InviterDeleted = UserDeleted,
        Error = Unknown,
        /// <summary>
        /// This member follows Error, which equals Unknown (7), so InvitationDeclined is 8 and the
        /// count runs to OwnershipTransferStarted at 15.
        /// </summary>
        InvitationDeclined,
        Requested,
        RemovedNotInTresor,
        PendingLink,
        RejectedLink,
        RejectedPending,
        RejectedRemoved,
        OwnershipTransferStarted,
    }
}
