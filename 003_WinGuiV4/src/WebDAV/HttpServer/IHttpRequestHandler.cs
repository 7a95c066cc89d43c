/*
 * Contract for code that turns one HttpRequest into an HttpResponse.
 */
namespace WinGuiV4.WebDAV.HttpServer
{
    public interface IHttpRequestHandler
    {
        HttpResponse ProcessRequest(HttpRequest request);
    }
}
