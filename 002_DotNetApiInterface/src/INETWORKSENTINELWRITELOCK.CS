using System;

namespace DotNetApiInterface
{
    public interface INetworkSentinelWriteLock : INetworkSentinelReadLock, IDisposable
    {
        bool AckNetworkError(ulong errorID);
    }
}
