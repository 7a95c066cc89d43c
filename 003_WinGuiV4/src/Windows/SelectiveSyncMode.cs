
/*
 * Three choices for selective sync; SyncAll is value 0 and so is the default.
 */
namespace WinGuiV4.Windows
{
    public enum SelectiveSyncMode { SyncAll, SelectiveSync, SyncNone }
}
