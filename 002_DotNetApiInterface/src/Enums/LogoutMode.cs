/*
 * Logout choices in one byte, from KeepAll = 0 to DeleteUserData = 4.
 */
namespace DotNetApiInterface.Enums
{
    public enum LogoutMode : byte
    {
        KeepAll,
        DeleteLoginSecret,
        DeleteLoginToken,
        DeleteUserProfile,
        DeleteUserData,
        // Names the GUI uses
        Default = KeepAll,
        LogoutCurrent = KeepAll,
        NO_NETWORK_CALL = KeepAll,
        DeleteLocalData = DeleteUserData,
        LogoutCompleteMachine = DeleteUserProfile,
    }
}
