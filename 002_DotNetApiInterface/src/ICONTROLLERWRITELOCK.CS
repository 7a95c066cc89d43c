using System;

namespace DotNetApiInterface
{
    public interface IControllerWriteLock : IControllerReadLock
    {
        void AddPushHint(String hint);
        void AddPushHints(String[] hints);
        void RMSEncryptionFinished(string fileRelPath);
    }
}
