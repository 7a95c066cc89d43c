using System;

namespace DotNetApiInterface
{
    public interface IVersionSentinelReadLock : IDisposable
    {
        IGenericStateInfo<Enums.VersionStable, Enums.VersionUnstable, AVersionSentinelData> GetStateRecord();
    }
}
