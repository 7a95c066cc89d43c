using WinGuiV4.Utilities;

namespace WinGuiV4
{
    public partial class GlobalObjects
    {
        private LocalFileWatcher fileWatcher;

        /// <summary>
        /// What lies in the synced folders of the tresors
        /// </summary>
        public LocalFileWatcher FileWatcher
        {
            get { return fileWatcher ?? (fileWatcher = new LocalFileWatcher()); }
        }
    }
}
