/*
 * Server roles in one byte, from StorageServer = 0 through ThirdPartyServer = 6.
 */
namespace DotNetApiInterface.Enums
{
    public enum ServerRole : byte
    {
        StorageServer,
        LogServer,
        ShareServer,
        LoginServer,
        RmsServer,
        AccountServer,
        ThirdPartyServer
    }
}
