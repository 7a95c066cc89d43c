using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WinGuiV4.WebDAV.HttpServer
{
    /// <summary>
    /// The answer to an HttpRequest: status, headers and body. The server adds Date, Content-Length and Connection.
    /// </summary>
    public class HttpResponse
    {
        public HttpResponse(int statusCode, string reasonPhrase)
        {
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
            Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Body = Stream.Null;
        }

        public int StatusCode { get; private set; }

        public string ReasonPhrase { get; private set; }

        public Dictionary<string, string> Headers { get; private set; }

        public Stream Body { get; set; }

        /// <summary>No body is sent (HEAD), but Content-Length still tells the body's length.</summary>
        public bool OmitBody { get; set; }

        public static HttpResponse WithText(int statusCode, string reasonPhrase, string contentType, string text)
        {
            var response = new HttpResponse(statusCode, reasonPhrase) { Body = new MemoryStream(Encoding.UTF8.GetBytes(text)) };
            response.Headers["Content-Type"] = contentType;
            return response;
        }
    }
}
