/*
 * Sync choice in one byte: Inherit 0, Sync 1, Ignore 2, Junk 3.
 */
namespace DotNetApiInterface.Enums
{
    public enum SyncStrategy : byte
    {
        Inherit,
        Sync,
        Ignore,
        Junk
    }
}
