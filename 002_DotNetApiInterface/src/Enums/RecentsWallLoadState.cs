namespace DotNetApiInterface.Enums
{
    public enum RecentsWallLoadState : byte
    {
        NotLoaded,
        LocallyLoaded,
        Loaded,
        ActivityFilterChanged
    }
}
