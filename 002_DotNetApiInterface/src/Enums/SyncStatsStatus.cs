/*
 * Sync status values counted from Idle = 1 up to CheckingLocalModifications = 8.
 */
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
        CheckingLocalModifications,
        // Names the GUI uses
        CONFLICTED,
        GRACE_PERIOD_BEFORE_START,
        WAITING_STARTING_INDEXING,
        LAST_SYNC_TIME_IS_VALID = Idle,
        SYNCING = Syncing,
        INDEXING = Indexing,
        WAITING_SCHEDULED = Waiting,
        RESOLVING_CONFLICT = Resolving,
    }
}
