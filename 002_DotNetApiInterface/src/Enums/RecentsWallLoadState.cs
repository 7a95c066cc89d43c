/*
 * Load progress of the recents wall in one byte, 0 to 3; the GUI aliases map None, LatestsOnly and
 * Full onto 0, 1 and 2.
 */
namespace DotNetApiInterface.Enums
{
    public enum RecentsWallLoadState : byte
    {
        NotLoaded,
        LocallyLoaded,
        Loaded,
        ActivityFilterChanged,
        // Names the GUI uses
        None = NotLoaded,
        LatestsOnly = LocallyLoaded,
        Full = Loaded,
    }
}
