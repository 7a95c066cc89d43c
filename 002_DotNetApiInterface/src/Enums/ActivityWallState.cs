/*
 * The two byte states of the activity wall: idle, or refreshing its history.
 */
namespace DotNetApiInterface.Enums
{
    public enum ActivityWallState : byte
    {
        Idle = 0,          // aIdle,
        RefreshingHistory = 1, // aRefreshingHistory,
    };

}
