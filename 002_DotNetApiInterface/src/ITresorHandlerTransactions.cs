using System;
using System.Collections.Generic;
using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// <summary>
    /// Handler over all of the user's tresors. Calls for a single tresor take an IRuntimeId, and
    /// those ids are the keys of the map from IConstTresorHandler.GetTresorStates.
    /// </summary>
    public interface ITresorHandlerTransactions : IStateRecordedTransactionBridge<IConstTresorHandler, ITresorHandler, TresorHandlerState, ATresorHandlerData>
    {
        /// In TAPI Lib used for returning a set of errors wrapped in Result
        /// Errors:
        ///  - OK:
        ///     +- TSystemError code is TE_OK ioOK
        ///     +- TUserError code is TE_OK if application was able to authorize the user.
        ///  - BusyError: TE_BUSY_NOT_MY_PROGRESS Api is already processing other request.
        ///  - OutOfMemoryError: TE_OUT_OF_MEMORY
        ///  - InvalidArgsError: TE_INVALID_ARGS Invalid args usually mean missing mandatory info.
        ///  - NetworkTimeoutError: TE_NETWORK_TIMED_OUT
        ///  - NetworkDisconnectedError: TE_NETWORK_DISCONNECTED
        /// Behaviour:
        ///   - If Storage Service persisted tokens are stored in memory only.:
        ///     - ephermaleTokens: Return Error: TE_AUTHORIZATION_REQUIRED
        ///   - If Storage Service persisted tokens are disabled:
        ///     - MemoryPersistedTokens: Return Error: TE_NOT_ALLOWED
        ///   - Otherwise:
        ///     - All good
        /// Post Conditions:
        ///   - Internal state of Tresor changes to TS_INITIALIZING
        /// @RETURN: TE_OK, TE_BUSY_NOT_MY_PROGRESS, TE_INVALID_ARGS,
        ///          TE_NETWORK_TIMED_OUT, TE_NETWORK_DISCONNECTED,
        ///          TE_OUT_OF_MEMORY, TE_INTERNAL_ERROR
        IGarrimexError Initialize(IProgressProvider pp);

        /// Refreshes the current authorization token by asking the server for the current state of the users tresors.
        /// Please Note: This call talks with the server. The server calls that update tresorInfo refresh twice expensive.
        ///              Please use only when you really need it like on app startup and even then try to postpone it as much as
        ///              possible.
        ///               - any other error code an unsuccessful attempt following with destruction of the tresor token with setting
        ///                 it to an empty set and enforcing a Conduit::Initialize() call.
        IGarrimexError Refresh(IProgressProvider pp);

        /// Creates a new tresor on the server with one single member being the requesting user (the tresor owner).
        /// - TA_WS_CREATE_TRESOR is send to the server
        /// - Handles the responses from the server
        ///
        /// Possible Return Values
        /// - TE_STORAGE_FULL
        /// - TE_TRESOR_NAME_ALREADY_EXISTS
        /// - TE_NETWORK_TIMED_OUT, TE_NETWORK_CONNECTED, invalid message
        /// - TE_INTERNAL_ERROR
        /// - TE_TOKEN_UNKNOWN
        IGarrimexError CreateTresor(IProgressProvider pp, string tresorName, string dataCenterId, bool isDrm, out IRuntimeId tresorId);

        /// Syncronous method, which creates the ProgressProvider.
        /// Switches state of the Transaction to TS_IN_PROGRESS.
        /// Sends TA_WS_GET_SPECIAL_TRESOR to the server.
        /// Handles the response from the server.
        /// Switches state to indicate either success (e.g. TS_FINISHED_SUCCESS) or failure (e.g. TS_FINISHED_FAILURE)
        IGarrimexError CreateOrGetSpecialTresor(IProgressProvider pp, SpecialTresorType type, out IRuntimeId tresorId, out bool isNewTresor);

        /// Join an existing tresor in which the requesting user has been invited to
        /// - TA_WS_JOIN_TRESOR is send to the server
        /// - Handles the responses from the server
        IGarrimexError JoinTresor(IProgressProvider pp, IRuntimeId tresorId);

        /// Reject an tresor invitation
        /// - TA_WS_REJECT_TRESOR is send to the server
        /// - Handles the responses from the server
        IGarrimexError RejectTresor(IProgressProvider pp, IRuntimeId tresorId, bool deleteSyncPath);

        /// Acknowledge tresor membership termination (the tresor owner chose to remove the user from the tresor)
        /// - TA_WS_ACKNOWLEDGE_TRESOR is send to the server
        /// - Handles the responses from the server
        IGarrimexError AcknowledgeMembershipChange(IProgressProvider pp, IRuntimeId tresorId, bool deleteSyncPath);

        /// Leave an tresor in which the requesting user has to be joined before
        /// - TA_WS_LEAVE_TRESOR is send to the server
        /// - Handles the responses from the server
        IGarrimexError LeaveTresor(IProgressProvider pp, IRuntimeId tresorId, bool deleteSyncPath);

        /// Delete an existing tresor
        /// - TA_WS_DELETE_TRESOR is send to the server
        /// - Handles the responses from the server
        IGarrimexError DeleteTresor(IProgressProvider pp, IRuntimeId tresorId, bool deleteSyncPath);

        /// <summary>
        /// Read this through the read lock as IConstRecentChanges. Take the write lock to get
        /// IRecentChanges, for example to call ResetAggregatedChanges.
        /// </summary>
        ISharedOwner<IConstRecentChanges, IRecentChanges> GetRecentChanges();

        /// Attach the specified tresors to the specified mount points on the drive.
        IGarrimexError MountTresors(IProgressProvider pp, IDictionary<IRuntimeId, string> mountPaths);

        /// Sends TA_WS_UNMOUNT_TRESOR to the server and handles the response.
        /// @warning All ControllerTransactions must be destroyed before calling method.
        /// @param[in] i_withDeleteSyncPath WARNING: it will delete whatever is at Tresors root, even if it's not sync path!
        /// @note Bool typed argument is used to make it clear that "deleteSyncPath" parameter is going to be passed to
        ///       ::Controller constructor.
        /// @warning All ControllerTransactions must be destroyed before calling method.
        /// @param[in] i_tresorId Identifies a unique tresor.
        /// @param[in] i_withDeleteSyncPath WARNING: it will delete whatever is at Tresors root, even if it's not sync path!
        /// @note Boolean typed argument is used to make it clear that "deleteSyncPath" parameter is going to be passed to ::Controller constructor.
        /// @note This will not unmount any virtual drive.
        /// @retval TE_OK - command was sent and response handled.
        /// @retval TE_TRESOR_UNKOWN - fails in case of unknown tresorId.
        /// @retval Other - check general Zenlavo documentation.
        IGarrimexError UnmountTresors(IProgressProvider pp, SortedSet<IRuntimeId> tresorIds, bool deleteSyncPath);

        /// Specified path either belongs to a(directly) mounted Tresor, or undermounted Tresor (sub folder of a Tresor),
        /// or doesn't belong to a Tresor (above, below, next to mounted Tresors), or doesn't exists at all.
        /// @params[in] mountPath Absolute local path.
        /// @params[out] state Specifies the status of the path.
        /// @params[out] tresorId (Optional - may be nullptr) Set only if mount path is exact mount area or undermount.
        /// @params[out] fsPath By this path you can access a content of undermounted Tresor. This may easier than
        ///                     construct a fs path using mountPath & tresorId.
        /// @retval TE_OK - operation successfully completed.
        /// @retval TE_FILE_OP_FAILED, TE_INTERNAL_ERROR, TE_INVALID_INPUT, TE_MEMORY_OP_FAILED - check Zenlavo doc.
        IGarrimexError CanMountPath(string mountPath, out MountPathState mountState, out IRuntimeId tresorId, out string fsPath);

        /// <summary>
        /// Returns the recents wall wrapper through an out parameter. Unlike most calls here, it
        /// takes no progress provider.
        /// </summary>
        IGarrimexError GetRecentsWall(out IRecentsWallTransactions recentsWall);

        /// <summary>
        /// Toggles one tresor: isExcluded true removes it from the recents wall, false puts it
        /// back.
        /// </summary>
        IGarrimexError SetRecentsWallTresorExclusion(IRuntimeId tresorId, bool isExcluded);

        /// <summary>
        /// The whole set of excluded actions comes in one SortedSet, so duplicates collapse. The
        /// GUI names in ActivityAction share values with core actions, so Added and FileCreate
        /// count as the same entry, and so do LinkDeleted and InvitationLinkRevoke.
        /// </summary>
        IGarrimexError SetRecentsWallActionExclusion(SortedSet<ActivityAction> excludedActions);

        /// <summary>
        /// Handler-level counterpart of IControllerTransactions.AddPushHints. Unlike that one, it
        /// returns an error, so check the result.
        /// </summary>
        IGarrimexError AddPushHints(string[] hints);

        IGarrimexError PrefetchIfNeeded(IProgressProvider pp);

        /// <summary>
        /// The set is ordered by IRuntimeId's IComparable order. Use it to see which tresors
        /// PrefetchIfNeeded has not yet fully prefetched.
        /// </summary>
        IGarrimexError GetNotFullyPrefetchedTresors(out SortedSet<IRuntimeId> tresors);

        /// <summary>
        /// The pattern uses * for any run of characters, so "report*.docx" matches
        /// "report-final.docx". resultLimit caps how many results Search collects. The searcher is
        /// IDisposable, so dispose it after reading GetResults.
        /// </summary>
        IRelPathSearcher CreateRelPathSearcher(string pattern, uint resultLimit);
    }
}
