/*
 * Domain member steps, numbered Idle = 1 up to RevokingDevice = 4; zero names none.
 */
namespace DotNetApiInterface.Enums
{
    public enum DomainMemberState : uint
    {
        Idle = 0x01,
        Refreshing,
        ChangingPassword,
        RevokingDevice
    }
}
