/*
 * Tresor handler steps numbered from Idle = 1 to SettingRecentsWallFilter = 15; as a uint with no
 * zero member, a default value names no step.
 */
namespace DotNetApiInterface.Enums
{
    public enum TresorHandlerState : uint
    {
        Idle = 0x01,
        Loading,
        Refreshing,
        Saving,
        RetrievingSpecialTresor,
        CreatingTresor,
        JoiningTresor,
        RejectingTresor,
        LeavingTresor,
        DeletingTresor,
        MountingTresors,
        UnmountingTresors,
        RelocatingTresors,
        CreatingRecentsWall,
        SettingRecentsWallFilter
    }
}
