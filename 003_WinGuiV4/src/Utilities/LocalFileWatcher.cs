using System.IO;
using WinGuiV4.GuiModel;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// What lies in the synced folders of the tresors (GlobalObjects.FileWatcher)
    /// </summary>
    public class LocalFileWatcher
    {
        /// <summary>
        /// The item at the relative path of a synced tresor folder; null if there is none
        /// </summary>
        public CloudModelItemData GetCloudModelItem(string mountedPath, string relPath)
        {
            if (string.IsNullOrEmpty(mountedPath) || relPath == null)
                return null;
            var fullPath = Path.Combine(mountedPath, relPath.Replace('/', '\\').TrimStart('\\'));
            if (Directory.Exists(fullPath))
                return new CloudModelDirectoryData(relPath);
            if (File.Exists(fullPath))
                return new CloudModelFileData(relPath);
            return null;
        }
    }
}
