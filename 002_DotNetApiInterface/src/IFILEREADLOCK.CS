using System;

namespace DotNetApiInterface
{
    public interface IFileReadLock : IDisposable
    {
        string GetName();
        string GetRelativePath();
        byte[] GetFileHash();
        DateTime GetTimestamp();
        UInt64 GetFileSize();
        long GetVersion();
    }
}
