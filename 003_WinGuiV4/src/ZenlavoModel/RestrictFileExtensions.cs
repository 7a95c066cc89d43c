using System;
using System.Linq;
using WinGuiV4.WebDAV.WebDAV;
using System.IO;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// Filters file extensions: items whose extension is restricted are listed with a protection
    /// banner appended, so they are not run directly, and paths carrying the banner are mapped back
    /// to their original extension. REMEMBER that this only kind of SOFTENS execution,
    /// as there are other ways to execute programs.
    /// </summary>
    public class RestrictFileExtensions: FileSystemFilter
    {
        public string[] RestrictedExtensions { get; protected set; }
        public string ProtectionBanner { get; protected set; }


        /// <summary>
        /// Instantiatie with more control over the restricted zone
        /// </summary>
        public RestrictFileExtensions(IWebDavFileSystem baseFs, string[] restrictedExtensions, string protectionBanner):base(baseFs)
        {
            this.RestrictedExtensions = restrictedExtensions;
            this.ProtectionBanner = protectionBanner;            
        }


        /// <summary>
        /// Instatiates a RestrictFileExtensions object, protecting .exe files.
        /// </summary>
        public RestrictFileExtensions(IWebDavFileSystem baseFs) : this(baseFs, new string[] { "exe" }, "_unsafe_extension") { }

        protected override void FilterPath(ref string virtualPath)
        {            
            // The extension is the text after the last dot, lowercased, so restricted extensions
            // and the banner must be lowercase and dotless to match.
            string ext = virtualPath.Split('.').Last().ToLower();

            // chech if file extension is in restrictedspace
            var matchExt = RestrictedExtensions.FirstOrDefault(re => ext == re + ProtectionBanner);
            if (matchExt != null)
            {
                // ChangeExtension replaces everything after the last dot, banner included:
                // "setup.exe_unsafe_extension" becomes "setup.exe".
                virtualPath = Path.ChangeExtension(virtualPath, matchExt);
            }           
        }

        public override WebDavFileResponse[] GetItemProperties(string virtualPath, int depth = 0)
        {
            // Clients send paths as listed, with the banner, so it is stripped before the base
            // file system sees them.
            FilterPath(ref virtualPath);
            var items = BaseFs.GetItemProperties(virtualPath, depth);

            foreach (var item in items)
            {
                if(RestrictedExtensions.Contains(item.VirtualPath.Split('.').Last().ToLower()))
                {
                    // Appended with no separator; items are changed in place.
                    item.VirtualPath += ProtectionBanner;
                }
            }
            return items;            
        }
    }
}
