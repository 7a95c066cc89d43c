/*
 * Byte modes for refreshing cloud info. The GUI names are aliases, so WaitForNetworkIfNecessary
 * equals LastKnownOrRefresh (0), and both other names equal ForceRefresh (1).
 */
namespace DotNetApiInterface.Enums
{
    public enum CloudInfoRefreshMode : byte
    {
        LastKnownOrRefresh = 0,     // RETRIEVE_LAST_KNOWN_OR_REFRESH
        ForceRefresh = 1,           // FORCE_REFRESH
        // Names the GUI uses
        CloudInfo_Refresh_Force = ForceRefresh,
        REFRESH_CLOUD_INFO = ForceRefresh,
        WaitForNetworkIfNecessary = LastKnownOrRefresh,
    };
}
