/*
 * DRM steps numbered from Idle = 1 to GettingOfficeToken = 7; the default zero matches none of
 * them.
 */
namespace DotNetApiInterface.Enums
{
    public enum DrmState : uint
    {
        Idle = 0x01,
        RefreshingAccessToken,
        RefreshingInfo,
        CreatingCredentials,
        CreatingLicense,
        AcquiringEndUserLicense,
        GettingOfficeToken
    }
}
