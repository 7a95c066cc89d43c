namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// Email is 0, the same as User. Domain is 1 and Anonymous is 2.
    /// </summary>
    public enum InvitationLinkConstraintType : uint
    {
        User,
        Domain,
        Anonymous,
        // Names the GUI uses
        Email = User,
    }
}
