/*
 * Download choices in one byte, starting at Inherit = 0 and ending with Never = 4.
 */
namespace DotNetApiInterface.Enums
{
    public enum DownloadStrategy : byte
    {
        Inherit,
        Normal,
        OnlyNew,
        OnlyConflict,
        Never
    }
}
