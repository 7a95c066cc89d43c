namespace DotNetApiInterface.Enums
{
    public enum TresorOperations
    {
        TO_Nothing = 0,
        TO_Refresh = 2,
        TO_GetChild = 4,
        TO_ScheduleRemoveUser = 8,
        TO_ScheduleChangeUserPermission = 16,
        TO_InviteUser = 32,
        TO_GetMyPermission = 64,
        TO_GetFullUserList = 128,
        TO_GetReadyUserList = 256,
        TO_GetTresorOwner = 512,
        TO_Leave = 1024
    }
}
