using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using DotNetApiInterface.Enums;
using WinGuiV4.WebDAV.HttpServer;

namespace WinGuiV4.WebDAV.WebDAV
{
    /// <summary>
    /// Answers the WebDAV methods over an IWebDavFileSystem: PROPFIND (207 multistatus), GET/HEAD, PUT, MKCOL, COPY, MOVE,
    /// DELETE, PROPPATCH (the Win32 times and attributes that Windows sets), LOCK/UNLOCK, and OPTIONS for the client's probe.
    /// The file system's exceptions become status codes: not found 404, refused 403, conflicts 409/412.
    /// </summary>
    public class WebDavRequestHandler : IHttpRequestHandler
    {
        private static readonly XNamespace Dav = "DAV:";
        private static readonly XNamespace Win32 = "urn:schemas-microsoft-com:";

        private readonly IWebDavFileSystem fileSystem;

        public WebDavRequestHandler(IWebDavFileSystem fileSystem)
        {
            this.fileSystem = fileSystem;
        }

        public Action<string, LogSeverity> Log { get; set; }

        public HttpResponse ProcessRequest(HttpRequest request)
        {
            var path = normalize(request.Path);
            try
            {
                switch (request.Method)
                {
                    case "OPTIONS":
                        var options = new HttpResponse(200, "OK");
                        options.Headers["DAV"] = "1, 2";
                        options.Headers["MS-Author-Via"] = "DAV";
                        options.Headers["Allow"] = "OPTIONS, PROPFIND, PROPPATCH, GET, HEAD, PUT, MKCOL, COPY, MOVE, DELETE, LOCK, UNLOCK";
                        return options;
                    case "PROPFIND":
                        return propFind(path, request.GetHeader("Depth"));
                    case "GET":
                    case "HEAD":
                        return get(path, request.Method == "HEAD");
                }

                if (fileSystem.IsReadOnly(path))
                    return new HttpResponse(403, "Forbidden");

                switch (request.Method)
                {
                    case "PUT":
                        return put(path, request);
                    case "MKCOL":
                        fileSystem.CreateDirectory(path);
                        return new HttpResponse(201, "Created");
                    case "COPY":
                    case "MOVE":
                        var destination = request.GetHeader("Destination");
                        if (destination == null)
                            return new HttpResponse(400, "Bad Request");
                        var destinationPath = normalize(HttpRequest.UrlToPath(destination));
                        if (fileSystem.IsReadOnly(destinationPath))
                            return new HttpResponse(403, "Forbidden");
                        var existed = exists(destinationPath);
                        fileSystem.CopyMove(path, destinationPath, request.GetHeader("Overwrite") != "F", request.Method == "MOVE");
                        return existed ? new HttpResponse(204, "No Content") : new HttpResponse(201, "Created");
                    case "DELETE":
                        fileSystem.Delete(path);
                        return new HttpResponse(204, "No Content");
                    case "PROPPATCH":
                        return propPatch(path, request);
                    case "LOCK":
                        return lockResponse(request);
                    case "UNLOCK":
                        fileSystem.Unlock(path);
                        return new HttpResponse(204, "No Content");
                    default:
                        return new HttpResponse(405, "Method Not Allowed");
                }
            }
            catch (Exception e) when (e is FileNotFoundException || e is DirectoryNotFoundException)
            {
                return new HttpResponse(404, "Not Found");
            }
            catch (UnauthorizedAccessException)
            {
                return new HttpResponse(403, "Forbidden");
            }
            catch (NotSupportedException)
            {
                return new HttpResponse(501, "Not Implemented");
            }
            catch (IOException e)
            {
                log(request.Method + " " + path + " conflicts: " + e.Message, LogSeverity.Warning);
                return new HttpResponse(request.Method == "COPY" || request.Method == "MOVE" ? 412 : 409, request.Method == "COPY" || request.Method == "MOVE" ? "Precondition Failed" : "Conflict");
            }
            catch (Exception e)
            {
                log(request.Method + " " + path + " failed: " + e, LogSeverity.Error);
                return new HttpResponse(500, "Internal Server Error");
            }
        }

        private void log(string message, LogSeverity severity)
        {
            Log?.Invoke(message, severity);
        }

        private static string normalize(string path)
        {
            path = "/" + path.Replace('\\', '/').Trim('/');
            return path;
        }

        private bool exists(string path)
        {
            try
            {
                return fileSystem.GetItemProperties(path, 0).Length > 0;
            }
            catch (Exception e) when (e is FileNotFoundException || e is DirectoryNotFoundException)
            {
                return false;
            }
        }

        private static string quote(string etag)
        {
            return etag == null ? null : "\"" + etag + "\"";
        }

        private HttpResponse propFind(string path, string depthHeader)
        {
            var depth = depthHeader == "0" ? 0 : 1; // "infinity" is answered one level deep
            var items = fileSystem.GetItemProperties(path, depth);

            var multistatus = new XElement(Dav + "multistatus", new XAttribute(XNamespace.Xmlns + "D", Dav.NamespaceName),
                items.Select(item => new XElement(Dav + "response",
                    new XElement(Dav + "href", href(item)),
                    new XElement(Dav + "propstat",
                        new XElement(Dav + "prop",
                            new XElement(Dav + "displayname", item.VirtualPath.TrimEnd('/').Split('/').Last()),
                            new XElement(Dav + "creationdate", item.Created.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture)),
                            new XElement(Dav + "getlastmodified", item.LastModified.ToUniversalTime().ToString("r", CultureInfo.InvariantCulture)),
                            item.IsDirectory
                                ? new XElement(Dav + "resourcetype", new XElement(Dav + "collection"))
                                : new XElement(Dav + "resourcetype"),
                            item.IsDirectory ? null : new XElement(Dav + "getcontentlength", item.Length),
                            item.ETag == null ? null : new XElement(Dav + "getetag", quote(item.ETag))),
                        new XElement(Dav + "status", "HTTP/1.1 200 OK")))));

            return HttpResponse.WithText(207, "Multi-Status", "application/xml; charset=utf-8",
                new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + multistatus.ToString(SaveOptions.DisableFormatting));
        }

        private static string href(WebDavFileResponse item)
        {
            var escaped = string.Join("/", item.VirtualPath.Split('/').Select(Uri.EscapeDataString));
            return item.IsDirectory && !escaped.EndsWith("/") ? escaped + "/" : escaped;
        }

        private HttpResponse get(string path, bool headOnly)
        {
            var metadata = fileSystem.GetFileMetadata(path);
            var response = new HttpResponse(200, "OK") { OmitBody = headOnly };
            if (!headOnly)
            {
                response.Body = HttpClientHandler.NewBody();
                fileSystem.GetFileContent(path, metadata.ETag, response.Body);
                response.Body.Position = 0;
            }
            else
            {
                response.Headers[HttpConsts.ContentLength] = metadata.Length.ToString(CultureInfo.InvariantCulture);
            }
            response.Headers["Content-Type"] = "application/octet-stream";
            response.Headers["Last-Modified"] = metadata.LastModified.ToUniversalTime().ToString("r", CultureInfo.InvariantCulture);
            if (metadata.ETag != null)
                response.Headers["ETag"] = quote(metadata.ETag);
            return response;
        }

        private HttpResponse put(string path, HttpRequest request)
        {
            var existed = exists(path);
            var etag = request.GetHeader("If-Match")?.Trim('"');
            if (!fileSystem.SetFileContent(path, ref etag, stream => request.Body.CopyTo(stream)))
                return new HttpResponse(412, "Precondition Failed");
            var response = existed ? new HttpResponse(204, "No Content") : new HttpResponse(201, "Created");
            if (etag != null)
                response.Headers["ETag"] = quote(etag);
            return response;
        }

        private HttpResponse propPatch(string path, HttpRequest request)
        {
            var props = request.Body.Length == 0
                ? new XElement[0]
                : XDocument.Load(new StreamReader(request.Body, Encoding.UTF8)).Descendants(Dav + "prop").Elements().ToArray();

            DateTime? modified = null;
            FileAttributes? attributes = null;
            foreach (var prop in props)
            {
                DateTime time;
                if ((prop.Name == Win32 + "Win32LastModifiedTime" || prop.Name == Dav + "getlastmodified")
                    && DateTime.TryParse(prop.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time))
                    modified = time;
                else if (prop.Name == Win32 + "Win32FileAttributes")
                    attributes = (FileAttributes)int.Parse(prop.Value, NumberStyles.HexNumber);
            }
            fileSystem.SetFileProperties(path, modified, attributes);

            var multistatus = new XElement(Dav + "multistatus", new XAttribute(XNamespace.Xmlns + "D", Dav.NamespaceName),
                new XElement(Dav + "response",
                    new XElement(Dav + "href", string.Join("/", path.Split('/').Select(Uri.EscapeDataString))),
                    new XElement(Dav + "propstat",
                        new XElement(Dav + "prop", props.Select(p => new XElement(p.Name))),
                        new XElement(Dav + "status", "HTTP/1.1 200 OK"))));
            return HttpResponse.WithText(207, "Multi-Status", "application/xml; charset=utf-8",
                new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + multistatus.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>The file system keeps no locks of its own (UNLOCK tells it the client is done): a LOCK is granted with a new token.</summary>
        private static HttpResponse lockResponse(HttpRequest request)
        {
            var token = "opaquelocktoken:" + Guid.NewGuid();
            var prop = new XElement(Dav + "prop", new XAttribute(XNamespace.Xmlns + "D", Dav.NamespaceName),
                new XElement(Dav + "lockdiscovery",
                    new XElement(Dav + "activelock",
                        new XElement(Dav + "locktype", new XElement(Dav + "write")),
                        new XElement(Dav + "lockscope", new XElement(Dav + "exclusive")),
                        new XElement(Dav + "depth", request.GetHeader("Depth") ?? "0"),
                        new XElement(Dav + "timeout", request.GetHeader("Timeout") ?? "Second-3600"),
                        new XElement(Dav + "locktoken", new XElement(Dav + "href", token)))));
            var response = HttpResponse.WithText(200, "OK", "application/xml; charset=utf-8",
                new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + prop.ToString(SaveOptions.DisableFormatting));
            response.Headers["Lock-Token"] = "<" + token + ">";
            return response;
        }
    }
}
