namespace DotNetApiInterface.Enums
{
    public enum LocalUnstable
    {
        LS_Mounting = 1, // displayed as Doing...
        LS_Unmounting
    }
}
