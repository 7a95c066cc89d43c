namespace DotNetApiInterface.Enums
{
    public enum SyncStatsStatus : uint
    {
        Idle = 0x01,
        Syncing,
        Indexing,
        Waiting,
        Resolving,
        CheckingForChanges,
        ReloadingFilters,
        CheckingLocalModifications
    }
}
