/*
 * Activity categories as consecutive byte values starting at zero. The trailing comment on each
 * member names its core counterpart.
 */
namespace DotNetApiInterface.Enums
{
    public enum ActivityCategory : byte
    {
        File = 0,              // cFile = 1,
        Permission = 1,        // cPermission = 2,
        EncryptedLink = 2,     // cEncryptedLink = 8,
        InvitationLink = 3,    // cInvitationLink = 16,
        LiveLink = 4,          // cLiveLink = 32,
    };

}
