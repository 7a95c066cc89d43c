namespace DotNetApiInterface.Enums
{
    public enum TresorPermissionType : int
    {
        None = 0x00,
        Reader,
        Writer,
        Manager,
        Owner
    }
}
