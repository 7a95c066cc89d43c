/*
 * Selective sync choice in one byte: Inherit 0, Include 1, Exclude 2.
 */
namespace DotNetApiInterface.Enums
{
    public enum SelectiveSyncStrategy : byte
    {
        Inherit,
        Include,
        Exclude
    }
}
