using System;
using System.IO;
using WinGuiV4.WebDAV.WebDAV;

namespace WinGuiV4.ZenlavoModel
{
    public abstract partial class FileSystemFilter
    {
        public virtual string DownloadToFile(string virtualPath, string etag)
        {
            FilterPath(ref virtualPath);
            return BaseFs.DownloadToFile(virtualPath, etag);
        }

        public virtual void SetFileProperties(string virtualPath, DateTime? modificationTime, FileAttributes? fileAttributes)
        {
            FilterPath(ref virtualPath);
            BaseFs.SetFileProperties(virtualPath, modificationTime, fileAttributes);
        }

        public virtual void Unlock(string virtualPath)
        {
            FilterPath(ref virtualPath);
            BaseFs.Unlock(virtualPath);
        }
    }
}
