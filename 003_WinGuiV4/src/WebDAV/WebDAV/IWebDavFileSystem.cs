/*
 * Part of a partial interface for file operations addressed by virtual path. It covers reading and
 * writing content with etags, listing properties to a depth (default 0), metadata, directories,
 * copy or move, delete, attributes and unlock. SetFileContent takes its etag by ref, so the
 * implementation can hand a new value back.
 */
using System;
using System.IO;

namespace WinGuiV4.WebDAV.WebDAV
{
    public partial interface IWebDavFileSystem
    {
        string DownloadToFile(string virtualPath, string etag);

        void GetFileContent(string virtualPath, string etag, Stream outputStream);
        bool SetFileContent(string virtualPath, ref string etag, Action<Stream> fileWriterAction);

        WebDavFileResponse[] GetItemProperties(string virtualPath, int depth = 0);

        FileMetadata GetFileMetadata(string virtualPath);

        void CreateDirectory(string virtualPath);

        void CopyMove(string sourceVirtualPath, string destinationVirtualPath, bool overwrite, bool isMove);

        void Delete(string virtualPath);

        void SetFileProperties(string virtualPath, DateTime? modificationTime, FileAttributes? fileAttributes);

        void Unlock(string virtualPath);
    }
}
