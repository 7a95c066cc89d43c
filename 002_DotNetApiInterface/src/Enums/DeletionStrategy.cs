namespace DotNetApiInterface.Enums
{
    // Configures whether a file can be deleted in the cloud (DeleteStrategy.Normal is the default in this case).
    //  - Inherit means that the strategy of a higher level of the hierarchy will be effective.
    //  - Normal means that the file can be deleted locally or remotely.
    //  - IgnoreLocalDeletion means that the file can be deleted remotely, but local deletions are ignored. The original local path is also ignored.
    public enum DeletionStrategy : byte
    {
        /// <summary>
        /// Inherit is 0, so an unset value defers to a higher level. Local deletions are ignored
        /// only when IgnoreLocalDeletion is set.
        /// </summary>
        Inherit = 0,        // dsInherit
        Normal = 1,         // dsNormal
        IgnoreLocalDeletion = 2, // dsIgnoreLocalDeletion
    };
}
