/*
 * Steps a file passes through during sync, each a uint counted up from InPullHintPool = 1, so
 * JustMovedFromInPushHintPool ends at 23.
 */
namespace DotNetApiInterface.Enums
{
    public enum FileState : uint
    {
        /// <summary>
        /// Every later value comes from its place in the list, so inserting a member renumbers all
        /// the members after it.
        /// </summary>
        InPullHintPool = 0x01,
        PullInQueue,
        PushInQueue,
        Finished,
        FinishedWithError,
        InPushHintPool,
        UploadInQueue,
        DownloadInQueue,
        PullDescendingInQueue,
        PushDescendingInQueue,
        DownloadingHeader,
        CheckingSyncFilterBeforeDownload,
        Downloading,
        Uploading,
        DeletingLocally,
        DeletingFromCloud,
        PushCheckingLocalStatus,
        PullDescending,
        PushDescending,
        AddingToParentDirectory,
        RmsEncrypting,
        JustMovedFromInPullHintPool,
        JustMovedFromInPushHintPool
    }
}
