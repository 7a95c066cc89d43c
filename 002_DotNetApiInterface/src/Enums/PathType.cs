/*
 * Path kinds: Unspecified 0, File 1, Directory 2; the GUI aliases reuse 1 and 2.
 */
namespace DotNetApiInterface.Enums
{
    public enum PathType : byte
    {
        Unspecified,
        File,
        Directory,
        // Names the GUI uses
        FILE = File,
        DIRECTORY = Directory,
        Folder = Directory,
    }
}
