namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// State of a device profile
    /// </summary>
    public enum DeviceProfileState : uint
    {
        /// <summary>
        /// The device is linked and no operation is pending for this object.
        /// This state means notifications for data on the device calculated
        /// out of the device profile can be sent out.
        /// </summary>
        Idle = 1,
        /// <summary>
        /// The device profile is currently unlinked from a user login.
        /// No device related notification can be sent out.
        /// </summary>
        DeviceUnlinked,
        /// <summary>
        /// The device profile has expired. All user logins must be
        /// unlinked from this profile.
        /// No device related notification can be sent out.
        /// </summary>
        DeviceExpired,
        /// <summary>
        /// The device profile is busy with a pending operation.
        /// No device related notification can be sent out.
        /// </summary>
        Busy
    }
}
