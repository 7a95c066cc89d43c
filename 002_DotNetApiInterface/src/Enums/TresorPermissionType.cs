/*
 * Permission levels as int: None is 0, then they rise Reader 1, Writer 2, Manager 3, Owner 4.
 */
namespace DotNetApiInterface.Enums
{
    public enum TresorPermissionType : int
    {
        None = 0x00,
        Reader,
        Writer,
        Manager,
        Owner,
        // Names the GUI uses
        AdminType,
        UserType,
        Unknown = None,
        Viewer = Reader,
        Editor = Writer,
        Admin = Owner,
        READ_WRITE = Reader,
        READ_WRITE_REMOVE = Writer,
        READ_WRITE_REMOVE_MANAGE = Manager,
    }
}
