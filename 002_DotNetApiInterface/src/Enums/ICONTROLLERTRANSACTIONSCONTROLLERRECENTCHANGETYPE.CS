namespace DotNetApiInterface.Enums
{
        public enum IControllerTransactionsControllerRecentChangeType : byte
    {
        /// <summary>
        /// Item was locally modified or created and has been uploaded since then
        /// </summary>
        CRC_ItemUploaded = 1,
        /// <summary>
        /// Item was changed in the cloud and has been downloaded since then
        /// </summary>
        CRC_ItemDownloaded,
        /// <summary>
        /// Item was locally deleted since then.
        /// </summary>
        CRC_ItemDeletedLocally,
        /// <summary>
        /// Item was deleted in the cloud
        /// </summary>
        CRC_ItemDeletedInCloud
    };
}
