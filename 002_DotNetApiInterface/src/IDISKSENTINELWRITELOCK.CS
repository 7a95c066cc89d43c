using System;

namespace DotNetApiInterface
{
    public interface IDiskSentinelWriteLock : IConstDiskSentinel
    {
        bool IsDiskNearlyFull();
        bool IsAssocDirDeleted();
        String GetAssocDirPath();
    }
}
