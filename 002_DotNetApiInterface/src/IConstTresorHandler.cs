using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// <summary>
    /// Read-only view of the tresor handler. Its own state record comes through
    /// IStateRecordedObject.
    /// </summary>
    public interface IConstTresorHandler : ICoreObjectReference, IStateRecordedObject<TresorHandlerState, ATresorHandlerData>
    {
        /// <summary>
        /// Gets a map of all available tresors. Key: tresorId, value: states of the tresor.
        /// </summary>
        /// <returns>States of tresors.</returns>
        IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<TresorState, ATresorData>> GetTresorStates();

        /// <summary>
        /// Gets detailed information about a tresor. Error code can be TE_TRESOR_UNKOWN or TE_TRESOR_READ_LOCK_FAILED
        /// in addition to the default errors.
        /// </summary>
        /// <param name="tresorId">The id of the requested tresor.</param>
        /// <param name="tresor">The deatailed information.</param>
        /// <returns>TE_OK, TE_TRESOR_UNKOWN or TE_TRESOR_READ_LOCK_FAILED</returns>
        IGarrimexError GetTresor(IRuntimeId tresorId, out ITresorTransactions tresor);

        /// <summary>
        /// Finds the tresor that a local path belongs to and returns the rest of the path, inside
        /// that tresor, as relPath. Both results come through out parameters next to the returned
        /// error.
        /// </summary>
        IGarrimexError GetTresorIDFromLocalPath(string localPath, out IRuntimeId tresorId, out string relPath);
    }
}
