/*
 * String constants for HTTP header names (Connection, Content-Length, Transfer-Encoding, Date,
 * Keep-Alive, User-Agent) and the Close and Chunked header values, which HTTP compares
 * case-insensitively.
 */
namespace WinGuiV4.WebDAV.HttpServer
{
    public static class HttpConsts
    {
        public const string Connection = "Connection";
        public const string ContentLength = "Content-Length";
        public const string TransferEncoding = "Transfer-Encoding";
        public const string Date = "Date";
        public const string KeepAlive = "Keep-Alive";
        public const string Close = "Close";
        public const string Chunked = "Chunked";
        public const string UserAgent = "User-Agent";
    }
}
