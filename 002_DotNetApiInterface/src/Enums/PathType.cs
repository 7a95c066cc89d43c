namespace DotNetApiInterface.Enums
{
    public enum PathType : byte
    {
        Unspecified,
        File,
        Directory
    }
}
