namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// No and NoThumbnail are 0, and Unknown is 2 rather than the default.
    /// </summary>
    public enum ThumbnailPresence : uint
    {
        No,
        Yes,
        Unknown,
        // Names the GUI uses
        NoThumbnail = No,
    }
}
