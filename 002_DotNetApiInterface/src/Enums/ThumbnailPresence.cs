namespace DotNetApiInterface.Enums
{
    public enum ThumbnailPresence : uint
    {
        No,
        Yes,
        Unknown
    }
}
