using System;
using System.Globalization;
using System.IO;
using WinGuiV4.WebDAV.HttpServer;

namespace WinGuiV4.WebDAV.WebDAV
{
    /// <summary>
    /// Writes the local WebDAV server's log (httplog.txt beside the program): one timestamped line per entry.
    /// </summary>
    public class HttpServerLogger : IHttpServerLogger
    {
        private readonly TextWriter writer;

        public HttpServerLogger(TextWriter writer)
        {
            this.writer = writer;
        }

        private void write(string line)
        {
            lock (writer)
            {
                try
                {
                    writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + line);
                }
                catch (ObjectDisposedException) { }
            }
        }

        public void GlobalLog(string data)
        {
            write(data);
        }

        public void ClientLog(HttpClientHandler client, string data)
        {
            write("[" + client.RemoteEndPoint + "] " + data);
        }

        public void LogException(string msg, Exception e, HttpClientHandler client = null)
        {
            write((client != null ? "[" + client.RemoteEndPoint + "] " : "") + msg + ": " + e);
        }

        public void Dispose()
        {
            lock (writer)
                writer.Dispose();
        }
    }
}
