/*
 * Drive handler states where Unmounted is 0, so a default value reads as unmounted.
 */
namespace DotNetApiInterface.Enums
{
    public enum DriveHandlerState : uint
    {
        Unmounted = 0x00,
        Mounted,
        LoadingLibrary,
        Mounting,
        Unmounting,
        Cleaning
    }
}
