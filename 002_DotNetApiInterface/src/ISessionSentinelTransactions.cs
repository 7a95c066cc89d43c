/*
 * Session sentinel transaction with a state record and one call that renews tokens.
 */
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface ISessionSentinelTransactions : IStateRecordedObject<SessionState, ASessionSentinelData>,
        ITransactionBridge<IConstSessionSentinel, ISessionSentinel>
    {
        IGarrimexError RenewTokens(IProgressProvider icp);
    }
}
