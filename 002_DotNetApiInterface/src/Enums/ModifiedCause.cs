/*
 * Reasons a file counts as modified, in one byte from Nothing = 0 to LocalFileIsNotInLocalLog = 5.
 */
namespace DotNetApiInterface.Enums
{
    public enum ModifiedCause : byte
    {
        Nothing,
        NotFile,
        DifferentFileSize,
        DifferentFileHash,
        DifferentModDate,
        LocalFileIsNotInLocalLog
    }
}
