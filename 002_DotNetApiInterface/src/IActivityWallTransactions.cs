using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// The activity wall of a tresor (ITresorTransactions.CreateActivityWall) over its transaction bridge.
    public interface IActivityWallTransactions : ITransactionBridge<IConstActivityWall, IActivityWall>
    {
        /// Loads the activities of the days from fromDaysAgo to toDaysAgo: from the local cache, and from the cloud if canUseNetwork.
        IGarrimexError RefreshHistory(IProgressProvider pp, UInt32 fromDaysAgo, UInt32 toDaysAgo, bool canUseNetwork, out ActivityHistoryState state);

        /// Writes the history between from and to into the file filePath.
        IGarrimexError ExportIntervalHistory(IProgressProvider pp, ActivityWallExportFormat format, DateTime from, DateTime to, string filePath);
    }
}
