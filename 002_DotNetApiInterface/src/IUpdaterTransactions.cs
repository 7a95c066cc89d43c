/*
 * Updater transaction that checks for an update version and downloads the update to a local path.
 * The longer CheckUpdate overload adds a stable-only flag and a client variant.
 */
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IUpdaterTransactions : IStateRecordedTransactionBridge<IConstUpdater, IUpdater, UpdaterState, AUpdaterData>
    {
        IGarrimexError CheckUpdate(IProgressProvider icp, bool stableOnly, string clientVariant, out ACompleteVersionNumber updateVersion);
        IGarrimexError CheckUpdate(IProgressProvider icp, out ACompleteVersionNumber updateVersion);
        IGarrimexError DownloadUpdate(IProgressProvider icp, out string path);
    }
}
