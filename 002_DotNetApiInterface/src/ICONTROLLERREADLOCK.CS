using System;
using System.Collections.Generic;

namespace DotNetApiInterface
{
    public interface IControllerReadLock : IDisposable
    {
        string GetRootPath();
        IRuntimeId GetID();

        Dictionary<String, IGenericStateInfo<Enums.FileStable, Enums.FileUnstable, AFileData>> GetFileStates();
        int GetFileStateCount();
        IGenericStateInfo<Enums.FileStable, Enums.FileUnstable, AFileData> GetFileStateRecord(String fileRelPath);

        Dictionary<String, IGenericStateInfo<Enums.DirectoryStable, Enums.DirectoryUnstable, ADirectoryData>> GetDirectoryStates();
        int GetDirectoryStateCount();
        bool HasPullHints();
        bool HasPushHints();
        IGenericStateInfo<Enums.DirectoryStable, Enums.DirectoryUnstable, ADirectoryData> GetDirectoryStateRecord(string dirRelPath);
        IDiskSentinel GetDiskSentinel();
        AControllerRecentChangeRecord[] GetRecentChanges();
    }
}
