/*
 * Tresor sharing modes in one byte: FreeShare 0, DomainOnly 1, NoShare 2.
 */
namespace DotNetApiInterface.Enums
{
    public enum TresorSharingMode : byte
    {
        FreeShare,
        DomainOnly,
        NoShare
    }
}
