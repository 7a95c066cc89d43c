namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// Specify the current state of changing user process
    /// </summary>
    public enum ChangingUserState : uint
    {
        /// <summary>
        /// Starts at 1, so a zero value names no member; the rest follow as 2 to 4.
        /// </summary>
        Scheduled = 1,
        Changed,
        ChangeFailed,
        Changing,
    }
}
