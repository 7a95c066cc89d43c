namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// State of pending user
    /// </summary>
    public enum PendingUserState : uint
    {
        /// <summary>
        /// AddUserS called but the called upper layer action is not yet started
        /// </summary>
        Scheduled = 1,
        /// <summary>
        /// Upper layer action (binary or not) has started
        /// </summary>
        AddingUserScheduled,
        /// <summary>
        /// User timed out
        /// </summary>
        TimedOut,
        /// <summary>
        /// User declined
        /// </summary>
        Declined,
        /// <summary>
        /// Action succeessful 
        /// </summary>
        UserAdded,
        /// <summary>
        /// Action failed
        /// </summary>
        AddingUserFailed,
        /// <summary>
        /// user currently being added
        /// </summary>
        AddingUser
    }
}
