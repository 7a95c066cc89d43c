/*
 * Represents a directory entry in the cloud item model and always reports FileType.Directory. It
 * can carry an IDirectoryTransactions handle, which stays null unless a constructor overload that
 * takes one is used. Disposing the entry hands that handle to SafeDispose and then clears it.
 */
using DotNetApiInterface;
using WinGuiV4.Utilities;


namespace WinGuiV4.GuiModel
{
    public class CloudModelDirectoryData : CloudModelItemData
    {
        public override FileType FileType { get { return FileType.Directory; } }
        public IDirectoryTransactions Directory { get; set; }

        public CloudModelDirectoryData(string nameAndRelPath) : base(nameAndRelPath)
        {
            Directory = null;
        }

        public CloudModelDirectoryData(string nameAndRelPath, string name) : base(nameAndRelPath, name)
        {
            Directory = null;
        }
        public CloudModelDirectoryData(string nameAndRelPath, IDirectoryTransactions dir) : base(nameAndRelPath)
        {
            Directory = dir;
        }
        public CloudModelDirectoryData(string nameAndRelPath, string name, IDirectoryTransactions dir) : base(nameAndRelPath, name)
        {
            Directory = dir;
        }
        public override void Dispose()
        {
            Directory.SafeDispose();
            // Clearing the property after disposal means later readers see no handle rather than a
            // disposed one.
            Directory = null;
        }
    }
}
