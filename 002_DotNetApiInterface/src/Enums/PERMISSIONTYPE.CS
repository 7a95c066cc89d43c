namespace DotNetApiInterface.Enums
{
    public enum PermissionType : uint
    {
        No = 4,
        Read = 6,
        Admin = 10
    }
}
