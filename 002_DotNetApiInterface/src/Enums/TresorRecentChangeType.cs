/*
 * Recent tresor change kinds, from UserInvited = 0 through UserRemoved = 3.
 */
namespace DotNetApiInterface.Enums
{
    public enum TresorRecentChangeType : byte
    {
        UserInvited,
        UserAdded,
        UserPermissionChanged,
        UserRemoved
    }
}
