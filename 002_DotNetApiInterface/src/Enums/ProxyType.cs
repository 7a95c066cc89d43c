/*
 * Proxy kinds from None 0 to Socks5h 5, then Unknown 6 and CustomHttp 7, with HttpOnly equal to
 * Http.
 */
namespace DotNetApiInterface.Enums
{
    public enum ProxyType : byte
    {
        None,
        Http,
        Socks4,
        Socks4a,
        Socks5,
        Socks5h,
        // Names the GUI uses
        Unknown,
        CustomHttp,
        HttpOnly = Http,
    }
}
