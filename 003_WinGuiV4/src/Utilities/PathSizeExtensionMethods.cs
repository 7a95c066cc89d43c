using System.IO;
using System.Linq;

namespace WinGuiV4.Utilities
{
    public static class PathSizeExtensionMethods
    {
        /// <summary>
        /// The size of the files at the paths, with the files in the folders at the paths
        /// </summary>
        public static ulong GetSizeOfFilesAndDirs(this string[] fullPaths)
        {
            ulong size = 0;
            foreach (var path in fullPaths)
            {
                if (File.Exists(path))
                    size += (ulong)new FileInfo(path).Length;
                else if (Directory.Exists(path))
                    size += (ulong)new DirectoryInfo(path).EnumerateFiles("*", SearchOption.AllDirectories).Sum(x => x.Length);
            }
            return size;
        }
    }
}
