using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using WinGuiV4.WebDAV.WebDAV;

namespace WinGuiV4.WebDAV.HttpServer
{
    /// <summary>
    /// One connection of the local WebDAV server: reads requests (request line, headers, body by Content-Length or chunked),
    /// hands them to the request handler and writes the answers, as long as the client keeps the connection alive.
    /// </summary>
    public class HttpClientHandler : IDisposable
    {
        private readonly TcpClient client;
        private readonly IHttpRequestHandler handler;
        private readonly IHttpServerLogger logger;
        private readonly Stream stream;

        public HttpClientHandler(TcpClient client, IHttpRequestHandler handler, IHttpServerLogger logger)
        {
            this.client = client;
            this.handler = handler;
            this.logger = logger;
            stream = new BufferedStream(client.GetStream());
            RemoteEndPoint = client.Client.RemoteEndPoint.ToString();
        }

        public string RemoteEndPoint { get; private set; }

        public void Run()
        {
            try
            {
                bool keepAlive = true;
                while (keepAlive)
                {
                    var request = readRequest();
                    if (request == null)
                        break;
                    logger.ClientLog(this, request.Method + " " + request.Target);

                    HttpResponse response;
                    try
                    {
                        response = handler.ProcessRequest(request);
                    }
                    catch (Exception e)
                    {
                        logger.LogException("Request failed", e, this);
                        response = new HttpResponse(500, "Internal Server Error");
                    }
                    request.Body.Dispose();

                    var connection = request.GetHeader(HttpConsts.Connection);
                    keepAlive = request.Version == "HTTP/1.1"
                        ? !string.Equals(connection, HttpConsts.Close, StringComparison.OrdinalIgnoreCase)
                        : string.Equals(connection, HttpConsts.KeepAlive, StringComparison.OrdinalIgnoreCase);
                    writeResponse(response, keepAlive);
                    response.Body.Dispose();
                    logger.ClientLog(this, response.StatusCode + " " + response.ReasonPhrase);
                }
            }
            catch (IOException) { } // the client went away
            catch (ObjectDisposedException) { } // the server stopped
            catch (Exception e)
            {
                logger.LogException("Connection failed", e, this);
            }
            finally
            {
                Dispose();
            }
        }

        private HttpRequest readRequest()
        {
            var requestLine = readLine();
            while (requestLine == string.Empty)
                requestLine = readLine();
            if (requestLine == null)
                return null;

            var parts = requestLine.Split(' ');
            if (parts.Length != 3)
                throw new InvalidDataException("Bad request line: " + requestLine);
            var request = new HttpRequest(parts[0].ToUpperInvariant(), parts[1], parts[2]);

            string line;
            while (!string.IsNullOrEmpty(line = readLine()))
            {
                var colon = line.IndexOf(':');
                if (colon > 0)
                    request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }

            if (string.Equals(request.GetHeader("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                var cont = Encoding.ASCII.GetBytes(request.Version + " 100 Continue\r\n\r\n");
                stream.Write(cont, 0, cont.Length);
                stream.Flush();
            }

            var contentLength = request.GetHeader(HttpConsts.ContentLength);
            if (string.Equals(request.GetHeader(HttpConsts.TransferEncoding), HttpConsts.Chunked, StringComparison.OrdinalIgnoreCase))
            {
                request.Body = NewBody();
                long chunkSize;
                while ((chunkSize = long.Parse(readLine().Split(';')[0].Trim(), NumberStyles.HexNumber)) > 0)
                {
                    readBytes(request.Body, chunkSize);
                    readLine();
                }
                while (!string.IsNullOrEmpty(readLine())) { } // trailer
            }
            else if (contentLength != null)
            {
                request.Body = NewBody();
                readBytes(request.Body, long.Parse(contentLength, CultureInfo.InvariantCulture));
            }
            request.Body.Position = 0;
            return request;
        }

        /// <summary>A body goes to a temporary file, deleted when it is disposed: a file may be larger than memory.</summary>
        internal static Stream NewBody()
        {
            return new FileStream(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite, FileShare.None, 81920, FileOptions.DeleteOnClose);
        }

        private void readBytes(Stream body, long count)
        {
            var buffer = new byte[81920];
            while (count > 0)
            {
                var n = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, count));
                if (n <= 0)
                    throw new IOException("Connection closed in the body");
                body.Write(buffer, 0, n);
                count -= n;
            }
        }

        /// <returns>the line without its CRLF; null at the end of the stream</returns>
        private string readLine()
        {
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != -1)
            {
                if (b == '\n')
                    return line.ToString().TrimEnd('\r');
                line.Append((char)b);
            }
            return line.Length > 0 ? line.ToString() : null;
        }

        private void writeResponse(HttpResponse response, bool keepAlive)
        {
            var head = new StringBuilder();
            head.Append("HTTP/1.1 ").Append(response.StatusCode).Append(' ').Append(response.ReasonPhrase).Append("\r\n");
            foreach (var header in response.Headers)
                head.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
            head.Append(HttpConsts.Date).Append(": ").Append(DateTime.UtcNow.ToString("r", CultureInfo.InvariantCulture)).Append("\r\n");
            if (!response.Headers.ContainsKey(HttpConsts.ContentLength))
                head.Append(HttpConsts.ContentLength).Append(": ").Append(response.Body.Length).Append("\r\n");
            head.Append(HttpConsts.Connection).Append(": ").Append(keepAlive ? HttpConsts.KeepAlive : HttpConsts.Close).Append("\r\n\r\n");

            var headBytes = Encoding.UTF8.GetBytes(head.ToString());
            stream.Write(headBytes, 0, headBytes.Length);
            if (!response.OmitBody)
                response.Body.CopyTo(stream);
            stream.Flush();
        }

        public void Dispose()
        {
            try
            {
                stream.Dispose();
                client.Close();
            }
            catch { }
        }
    }
}
