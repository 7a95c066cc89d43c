namespace WinGuiV4.Utilities
{
    using System.Windows;
    using System.Windows.Interop;
    #region interop

    // this is a generic, but intended only for later use where we just indicate _how a tresor should be looking_ (kind of a switch between the folder tresor icons)
    internal enum AB_FolderTresorIconMetricType
    {
        /// <summary>
        /// Implicit numbers from 0; Shown stays first as the switch that the other two depend on.
        /// </summary>
        FolderTresorIcon_Shown, // enables folder tresor icon processing at all (until this point all properties will be -1 -> what is supposed to mean -> Use default if none of below is set)
        FolderTresorIcon_TresorShared, // indicates arrow for shared icon to be used (0,1)
        FolderTresorIcon_TresorDropped // indicates the existence of a directory, which looks like a tresor but it no longer is one (0,1)
    }
    #endregion interop
}
