using System;
using System.Collections.Generic;
using System.IO;

namespace WinGuiV4.WebDAV.HttpServer
{
    /// <summary>
    /// One request that a client of the local WebDAV server sent: the request line, its headers and its body.
    /// </summary>
    public class HttpRequest
    {
        public HttpRequest(string method, string target, string version)
        {
            Method = method;
            Target = target;
            Version = version;
            Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Body = Stream.Null;
        }

        public string Method { get; private set; }

        /// <summary>The request target as sent (path and query, or an absolute URL).</summary>
        public string Target { get; private set; }

        public string Version { get; private set; }

        public Dictionary<string, string> Headers { get; private set; }

        public Stream Body { get; set; }

        /// <summary>The path of the target, unescaped, without query.</summary>
        public string Path
        {
            get { return UrlToPath(Target); }
        }

        public string GetHeader(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>The unescaped path of a request target or of an absolute URL (the Destination header).</summary>
        public static string UrlToPath(string url)
        {
            Uri absolute;
            if (Uri.TryCreate(url, UriKind.Absolute, out absolute) && (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps))
                url = absolute.AbsolutePath;
            var query = url.IndexOf('?');
            if (query >= 0)
                url = url.Substring(0, query);
            return Uri.UnescapeDataString(url);
        }
    }
}
