/*
 * Network error kinds in one byte, from NoError = 0 through UnknownError = 8.
 */
namespace DotNetApiInterface.Enums
{
    public enum NetworkError : byte
    {
        NoError,
        ServerError,
        ConnectionError,
        ConnectionTimeoutError,
        TimeoutError,
        FirewallError,
        ProxyError,
        SSLError,
        UnknownError
    }
}
