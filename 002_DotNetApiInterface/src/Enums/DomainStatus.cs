/*
 * Domain status values stored in one byte: None is 0, Deleted is 7 and AcceptedJoinRequested is 8.
 */
namespace DotNetApiInterface.Enums
{
    public enum DomainStatus : byte
    {
        None = 0x00,
        Accepted,
        Removed,
        Canceled,
        Rejected,
        Expired,
        Pending,
        Deleted,
        // Names the GUI uses
        AcceptedJoinRequested,
    }
}
