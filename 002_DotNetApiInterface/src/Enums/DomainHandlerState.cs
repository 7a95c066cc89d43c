/*
 * Domain handler steps, numbered from Idle = 1 through ManagingUsers = 7, so the default value 0
 * names no step.
 */
namespace DotNetApiInterface.Enums
{
    public enum DomainHandlerState : uint
    {
        Idle = 0x01,
        Refreshing,
        RetrievingInfo,
        ReplyingToInvitation,
        ManagingDomain,
        ManagingGroups,
        ManagingUsers
    }
}
