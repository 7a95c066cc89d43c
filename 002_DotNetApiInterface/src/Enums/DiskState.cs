/*
 * Disk sentinel state with a single member, Normal, equal to zero.
 */
namespace DotNetApiInterface.Enums
{
    public enum DiskState : byte
    {
        Normal = 0
    };

}
