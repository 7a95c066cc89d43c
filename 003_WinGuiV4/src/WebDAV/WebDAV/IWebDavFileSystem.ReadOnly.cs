namespace WinGuiV4.WebDAV.WebDAV
{
    public partial interface IWebDavFileSystem
    {
        /// <summary>Whether the item may only be read (FileSystemFilter forwards it; the request handler refuses writes to it).</summary>
        bool IsReadOnly(string virtualPath);
    }
}
