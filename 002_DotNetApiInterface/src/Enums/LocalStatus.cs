/*
 * Local file status in one byte: NotExists 0, Modified 1, NotModified 2.
 */
namespace DotNetApiInterface.Enums
{
    public enum LocalStatus : byte
    {
        NotExists,
        Modified,
        NotModified
    }
}
