/*
 * Recents wall transaction with a state record. Refresh can be told not to use the network, and a
 * separate call clears the unseen group count.
 */
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IRecentsWallTransactions : IStateRecordedObject<RecentsWallState, ARecentsWallData>,
        ITransactionBridge<IConstRecentsWall, IRecentsWall>
    {
        IGarrimexError Refresh(IProgressProvider pp, bool canUseNetwork);
        IGarrimexError ClearUnseenGroupCount(IProgressProvider pp);
    }
}
