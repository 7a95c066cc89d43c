using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// Directory wrapper around ApiDir. One-time use transaction only, can only be used to read.
    public interface IDirectoryTransactions : ITransactionBridge<IConstDirectory, IDirectory>
    {
        IGarrimexError GetLocalOrUnloadedChildFile(string name, out IFileTransactions file);

        IGarrimexError GetSyncedChildFile(string name, out IFileTransactions file);

        /// <summary>
        /// Both cached lookups return isFresh, which separates a current value from a stale cached
        /// one. Check it before relying on the result.
        /// </summary>
        IGarrimexError GetChildCachedFileVersion(string name, out ulong version, out bool isFresh, out ThumbnailPresence thumbnailPresence);

        IGarrimexError GetChildCachedFileMetadata(string name, out AFileMetadata metadata, out bool isFresh);
    }
}
