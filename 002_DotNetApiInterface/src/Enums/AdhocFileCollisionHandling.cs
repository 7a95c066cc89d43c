namespace DotNetApiInterface.Enums
{
    public enum AdhocFileCollisionHandling : byte
    {
        ErrorOnCollision = 0, // kError,
        Overwrite = 1,        // kOverwrite,
        AutoRename = 2,        // kAutoRename,
        // Names the GUI uses
        KeepBoth = AutoRename,
        /// <summary>
        /// Follows the alias KeepBoth, which is 2, so Skip takes 3.
        /// </summary>
        Skip,
    };
}
