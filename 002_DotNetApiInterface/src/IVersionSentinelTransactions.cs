/*
 * Version sentinel transaction with a state record and a save call that returns nothing.
 */
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IVersionSentinelTransactions : IStateRecordedTransactionBridge<IConstVersionSentinel, IVersionSentinel, VersionState, AVersionSentinelData>
    {
        void Save();
    }
}
