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
        Unknown
    }
}
