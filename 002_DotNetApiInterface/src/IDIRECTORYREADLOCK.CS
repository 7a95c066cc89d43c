using System;
using System.Collections.Generic;

namespace DotNetApiInterface
{
    public interface IDirectoryReadLock : IDisposable
    {
        string GetName();
        string GetRelativePath();
        IDirectoryChildrenData[] GetChildrenMetadata();
        SortedSet<String> GetChildrenNames();
        Enums.FileType GetType();
        long GetVersion();
    }
}
