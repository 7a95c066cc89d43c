using System;

namespace WinGuiV4.WebDAV.WebDAV
{
    /// <summary>
    /// One item of a PROPFIND answer as the file system gives it: its virtual path and properties.
    /// </summary>
    public class WebDavFileResponse
    {
        public string VirtualPath { get; set; }

        public bool IsDirectory { get; set; }

        public long Length { get; set; }

        public DateTime Created { get; set; }

        public DateTime LastModified { get; set; }

        public string ETag { get; set; }
    }

    /// <summary>
    /// What GET needs of a file before its content: length, time of the last change and ETag.
    /// </summary>
    public class FileMetadata
    {
        public long Length { get; set; }

        public DateTime LastModified { get; set; }

        public string ETag { get; set; }
    }
}
