using System;

namespace DotNetApiInterface
{
    public interface INetworkSentinelReadLock : IDisposable
    {
        IGenericStateInfo<Enums.NetworkStable, Enums.NetworkUnstable, ANetworkSentinelData> GetStateRecord();
    }
}
