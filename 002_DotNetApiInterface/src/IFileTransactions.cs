using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// File wrapper around ApiFile. One-time use transaction only, can only be used to read.
    public interface IFileTransactions : ITransactionBridge<IConstFile, IFile>
    {
        IGarrimexError GetThumbnail(out AThumbnailMetadata thumbnail);

        /// <summary>
        /// Reports only whether a thumbnail exists, without returning the metadata that
        /// GetThumbnail gives.
        /// </summary>
        IGarrimexError HasThumbnail(out ThumbnailPresence thumbnailPresence);
    }
}
