using System.Collections.Generic;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    // Controller wrapper around ApiController. One-time use transaction only, cannot read nor write.
    public interface IControllerTransactions : ITransactionBridge<IConstController, IController>
    {
        /// <summary>
        /// Works on the queued push hints. AddPushHint and AddPushHints fill that queue, and
        /// HasHintsInPool reports whether hints are waiting.
        /// </summary>
        IGarrimexError PushHints(IProgressProvider icp);

        /// Push local changes to the cloud. Takes Push hints into account.
        ///
        ///    Does not stop syncing after errors occur unless error is some serious error (like workspace destruction
        ///    or critical cleanup). Returns with error only when the sync cycle is cancelled.
        ///
        /// Precondition: No Transaction on ControllerTransactions or TresorTransactions until Push has finished.
        IGarrimexError PushAll(IProgressProvider icp);

        /// Pull changes form the cloud. Takes Pull hints into account.
        ///
        ///    Does not stop syncing after errors occur unless error is some serious error (like workspace destruction
        ///    or critical cleanup). Returns with error only when the sync cycle is cancelled.
        ///
        /// This method calls the following methods of Controller in the Core:
        /// gatherSyncPairInfo();
        /// syncTresorMetaDataAndRootsInBothDirections();
        /// pullMetadataDownSubtreeIfValidNonIgnored();
        /// pullMetadataAndGetExpansiveFilesAndDirsToBeCreatedInQueuesAndPerformAdditionalTasksDownSubtreeIfValidNonIgnored();
        /// downloadUpdatedFilesInExpansiveSubtreeIfValidNonIgnored();
        /// deleteOrUpdateAndExpandSubtreeAndVerifyIfValidNonIgnored();
        /// Precondition: No Transaction on ControllerTransactions or TresorTransactions until Push has finished.
        IGarrimexError Pull(IProgressProvider icp);

        /// Precondition: No Transaction on ControllerTransactions until Push has finished.
        ASyncStats GetSyncStats(uint maxInErrorFileCount, uint maxInErrorDirCount);

        /// Enables the creation of a temporary filter rule. (A callback is invoked if one of the path attributes of a rule changes in the time the filter rule is valid.)
        IScopeGuard CreateTemporarySyncFilter(KeyValuePair<string, PathAttributes>[] rules);

        /// <summary>
        /// True while hints added through AddPushHint or AddPushHints are still pooled.
        /// </summary>
        bool HasHintsInPool();

        /// Synchronous filter method for deciding whether a file is locally visible (it does not check if a filter match has InvisibleFlag).
        IGarrimexError IsIgnoredBySyncFilter(string path, bool isFile, out bool isIgnored);

        /// Synchronous method for querying the current path attributes.
        IGarrimexError GetPathAttributes(string relPath, PathType pathType, out PathAttributes pathAttributes);

        /// <summary>
        /// The map comes behind a read-only shared owner, so reads go through its read lock,
        /// following the locking rules on ITransactionBridge.
        /// </summary>
        IConstSharedOwner<IConstSyncStateMap> GetSyncStateMap();

        /// Disk Sentinel
        IDiskSentinel GetDiskSentinel();

        /// Add a file modified callback - it is triggered when the first rule in the filter is modified (only for Tresor UI).
        IConnection OnSyncFilterFileChanged(VoidDelegate deleg);

        /// Add a stats modified callback.
        IConnection OnSyncStatsChanged(VoidDelegate deleg);

        /// <summary>
        /// Queue paths for PushHints and PushAll. These return nothing, while
        /// ITresorHandlerTransactions.AddPushHints reports an IGarrimexError.
        /// </summary>
        void AddPushHint(string hint);
        void AddPushHints(string[] hints);
    }
}
