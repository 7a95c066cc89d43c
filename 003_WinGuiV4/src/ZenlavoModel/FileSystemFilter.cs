/*
 * Wraps another IWebDavFileSystem and passes each operation through to it after a subclass has
 * rewritten the path. Every method first calls the abstract FilterPath on its path argument. It
 * then forwards the rewritten path and the other arguments unchanged to BaseFs and returns its
 * result. CopyMove rewrites source and destination separately. Every operation except IsReadOnly
 * is virtual, so a subclass can replace it.
 */
using WinGuiV4.WebDAV.WebDAV;
using System.IO;

namespace WinGuiV4.ZenlavoModel
{
    public abstract partial class FileSystemFilter : IWebDavFileSystem
    {
        /// <summary>
        /// The path is passed by reference so an implementation can replace it in place; each
        /// caller then forwards whatever value is left.
        /// </summary>
        protected abstract void FilterPath(ref string virtualPath);
        
        public IWebDavFileSystem BaseFs
        {
            get;
            protected set;
        }

        protected FileSystemFilter(IWebDavFileSystem baseFs)
        {
            BaseFs = baseFs;
        }

        public virtual void GetFileContent(string virtualPath, string etag, Stream outputStream)
        {
            FilterPath(ref virtualPath);
            BaseFs.GetFileContent(virtualPath, etag, outputStream);
        }

        public virtual bool SetFileContent(string virtualPath, ref string etag, System.Action<Stream> fileWriterAction)
        {
            FilterPath(ref virtualPath);
            // The etag is passed by reference through to the base, so any value the base assigns
            // reaches the caller.
            return BaseFs.SetFileContent(virtualPath, ref etag, fileWriterAction);
        }

        public virtual WebDavFileResponse[] GetItemProperties(string virtualPath, int depth = 0)
        {
            FilterPath(ref virtualPath);
            return BaseFs.GetItemProperties(virtualPath, depth);
        }

        public virtual FileMetadata GetFileMetadata(string virtualPath)
        {
            FilterPath(ref virtualPath);
            return BaseFs.GetFileMetadata(virtualPath);
        }

        public virtual void CreateDirectory(string virtualPath)
        {
            FilterPath(ref virtualPath);
            BaseFs.CreateDirectory(virtualPath);
        }

        public virtual void CopyMove(string sourceVirtualPath, string destinationVirtualPath, bool overwrite, bool isMove)
        {
            FilterPath(ref sourceVirtualPath);
            // Both paths go through the same rewrite, so both reach BaseFs in rewritten form.
            FilterPath(ref destinationVirtualPath);            
            BaseFs.CopyMove(sourceVirtualPath, destinationVirtualPath, overwrite, isMove);
        }

        public virtual void Delete(string virtualPath)
        {
            FilterPath(ref virtualPath);
            BaseFs.Delete(virtualPath);
        }

        public bool IsReadOnly(string virtualPath)
        {
            FilterPath(ref virtualPath);
            return BaseFs.IsReadOnly(virtualPath);
        }
    }
}
