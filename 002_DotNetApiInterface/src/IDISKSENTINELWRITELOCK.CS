using System;

namespace DotNetApiInterface
{
    public interface IDiskSentinelWriteLock : IDiskSentinelReadLock
    {
        bool IsDiskNearlyFull();
        bool IsAssocDirDeleted();
        String GetAssocDirPath();
    }
}
