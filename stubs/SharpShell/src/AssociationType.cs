// Stand-in for SharpShell's AssociationType (the SharpShell library is not served here):
// the kinds of shell items an extension is registered for, as 004_RenveTo names them.
namespace SharpShell.Attributes
{
    public enum AssociationType
    {
        AllFilesAndFolders,
        AllFiles,
        Class
    }
}
