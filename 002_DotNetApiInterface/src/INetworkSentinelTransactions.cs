/*
 * Network sentinel transaction whose one call passes back the server time offset as a TimeSpan
 * through an out parameter.
 */
using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface INetworkSentinelTransactions : IStateRecordedTransactionBridge<IConstNetworkSentinel, INetworkSentinel, NetworkState, ANetworkSentinelData>
    {
        IGarrimexError UpdateServerTimeOffset(IProgressProvider pp, out TimeSpan ServerTimeOffset);
    }
}
