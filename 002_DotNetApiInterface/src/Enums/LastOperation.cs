/*
 * The kind of the last change, in one byte: Unknown 0, Create 1, Update 2, Delete 3.
 */
namespace DotNetApiInterface.Enums
{
    public enum LastOperation : byte
    {
        Unknown,
        Create,
        Update,
        Delete
    }
}
