namespace DotNetApiInterface.Enums
{
    public enum InvitationLinkConstraintType : uint
    {
        User,
        Domain,
        Anonymous
    }
}
