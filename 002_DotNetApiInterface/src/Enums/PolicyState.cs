/*
 * Policy outcomes as a uint, where Normal is 0 and so is also the default value.
 */
namespace DotNetApiInterface.Enums
{
    public enum PolicyState : uint
    {
        Normal,
        /// <summary>
        /// The values after Normal follow the list order up to DatabaseCorrupt = 12, so appending a
        /// member keeps the earlier numbers.
        /// </summary>
        ClientIpAddressIsBlocked,
        ClientLocationIsBlocked,
        ClientPlatformIsForbidden,
        UserIsDisabled,
        ReloginWithPasswordIsRequired,
        MustSetupTwoFactor,
        ServiceIsUnavailable,
        PasswordHasBeenChanged,
        DeviceExpired,
        DeviceUnlinked,
        DeviceUnlinkedWithRemoteWipe,
        DatabaseCorrupt
    }
}
