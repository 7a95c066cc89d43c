/*
 * Threading choice in one byte: Inherit 0, Normal 1, Priority 2.
 */
namespace DotNetApiInterface.Enums
{
    public enum ThreadingStrategy : byte
    {
        Inherit,
        Normal,
        Priority
    }
}
