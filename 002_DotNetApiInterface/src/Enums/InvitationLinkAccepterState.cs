/*
 * Invitation link accepting steps, numbered from LinkInfoMissing = 1 to CreatingLinkFragment = 6.
 */
namespace DotNetApiInterface.Enums
{
    public enum InvitationLinkAccepterState : uint
    {
        LinkInfoMissing = 0x01,
        ReadyToAccept,
        AlreadyAccepted,
        RefreshingLinkInfo,
        AcceptingInvitation,
        CreatingLinkFragment
    }
}
