/*
 * Per-directory sync states as 32-bit values numbered 1 to 22 without gaps, in declaration order.
 * Push and pull states come in pairs, but the spacing within a pair varies: InPullHintPool 1
 * against InPushHintPool 6, PushInQueue 2 against PullInQueue 3, and PullDescendingInQueue 7
 * against PushDescendingInQueue 8. No fixed offset turns one state into its twin.
 */
using System;

namespace DotNetApiInterface.Enums
{
    public enum DirectoryState : UInt32
    {
        InPullHintPool = 1, // dirInPullHintPool,
        PushInQueue = 2, // dirPushInQueue,
        PullInQueue = 3, // dirPullInQueue,
        Finished = 4, // dirFinished,
        FinishedWithError = 5, // dirFinishedWithError,
        InPushHintPool = 6, // dirInPushHintPool,
        PullDescendingInQueue = 7, // dirPullDescendingInQueue,
        PushDescendingInQueue = 8, // dirPushDescendingInQueue,
        PushDescending = 9, // dirPushDescending,
        PullDescending = 10, // dirPullDescending,
        Downloading = 11, // dirDownloading,
        CreatingDirsIfNeeded = 12, // dirCreatingDirsIfNeeded,
        DeletingOldItems = 13, // dirDeletingOldItems,
        DeletingLocally = 14, // dirDeletingLocally,
        PushCreatingLunchbags = 15, // dirPushCreatingLunchbags,
        PullCreatingLunchbags = 16, // dirPullCreatingLunchbags,
        AddingAndDeletingChildren = 17, // dirAddingAndDeletingChildren,
        Uploading = 18, // dirUploading,
        AddingToParentDirectory = 19, // dirAddingToParentDirectory,
        DeletingFromCloud = 20, // dirDeletingFromCloud,
        JustMovedFromInPushHintPool = 21, // dirJMFromInPushHintPool,
        JustMovedFromInPullHintPool = 22  // dirJMFromInPullHintPool,
    };
}
