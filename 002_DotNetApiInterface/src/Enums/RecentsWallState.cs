/*
 * Recents wall activity as one byte: Idle 0, Busy 1.
 */
namespace DotNetApiInterface.Enums
{
    public enum RecentsWallState : byte
    {
        Idle,
        Busy
    }
}
