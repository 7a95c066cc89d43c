namespace DotNetApiInterface.Enums
{
    public enum LocalStable
    {
        LS_Unmounted = 1, // displayed as: Unmounted
        LS_Mounted, // displayed as: Mounted
        LS_MountedAndSyncIsDisabled // a LS_Mounted + messagesDisabled // displayed as: just Mounted, online messages disabled
    }
}
