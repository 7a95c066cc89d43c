using System;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.WebDAV.WebDAV
{
    /// <summary>
    /// Serves the file system only under a secret first path segment ("Tresors_" and the random password kept in the registry),
    /// so that other local programs and web pages can't guess the drive's URL. Paths outside it are refused
    /// (UnauthorizedAccessException: 403); listed items get the prefix back.
    /// </summary>
    public class WebDavPathAuthentication : FileSystemFilter
    {
        private readonly string prefix;

        public WebDavPathAuthentication(IWebDavFileSystem baseFs, string secretPath) : base(baseFs)
        {
            prefix = "/" + secretPath.Trim('/');
        }

        protected override void FilterPath(ref string virtualPath)
        {
            var path = "/" + virtualPath.Replace('\\', '/').Trim('/');
            if (path == prefix)
                virtualPath = "/";
            else if (path.StartsWith(prefix + "/", StringComparison.Ordinal))
                virtualPath = path.Substring(prefix.Length);
            else
                throw new UnauthorizedAccessException("Path outside the WebDAV prefix: " + virtualPath);
        }

        public override WebDavFileResponse[] GetItemProperties(string virtualPath, int depth = 0)
        {
            var items = base.GetItemProperties(virtualPath, depth);
            foreach (var item in items)
            {
                item.VirtualPath = prefix + "/" + item.VirtualPath.TrimStart('/');
            }
            return items;
        }
    }
}
