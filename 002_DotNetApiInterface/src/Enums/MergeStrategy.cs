/*
 * Merge choices in one byte, from Inherit = 0 to Text = 5.
 */
namespace DotNetApiInterface.Enums
{
    public enum MergeStrategy : byte
    {
        Inherit,
        Conflict,
        Local,
        Remote,
        MergeableMap,
        Text
    }
}
