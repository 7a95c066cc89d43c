namespace DotNetApiInterface
{
    public abstract class ASpecialDriveData : ADirectoryData
    {
        public ulong FreeSpace { get; protected set; }
        public ulong TotalSpace { get; protected set; }
        public string RootLabel { get; protected set; }
    }
}
