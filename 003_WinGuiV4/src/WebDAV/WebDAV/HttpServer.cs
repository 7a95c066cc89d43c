using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using WinGuiV4.WebDAV.HttpServer;

namespace WinGuiV4.WebDAV.WebDAV
{
    /// <summary>
    /// The local WebDAV server's listener: accepts connections on one address and port and serves each on its own thread
    /// through an HttpClientHandler. Start throws a SocketException when the port can't be taken.
    /// </summary>
    public class HttpServer
    {
        private readonly IPAddress address;
        private readonly int port;
        private readonly IHttpRequestHandler handler;
        private readonly IHttpServerLogger logger;
        private readonly List<HttpClientHandler> clients = new List<HttpClientHandler>();
        private TcpListener listener;

        public HttpServer(IPAddress address, int port, IHttpRequestHandler handler, IHttpServerLogger logger)
        {
            this.address = address;
            this.port = port;
            this.handler = handler;
            this.logger = logger;
        }

        public void Start()
        {
            listener = new TcpListener(address, port);
            listener.Start();
            logger.GlobalLog("Listening on " + address + ":" + port);
            new Thread(acceptLoop) { IsBackground = true, Name = "WebDAV server " + port }.Start(listener);
        }

        private void acceptLoop(object state)
        {
            var myListener = (TcpListener)state;
            try
            {
                for (;;)
                {
                    var client = new HttpClientHandler(myListener.AcceptTcpClient(), handler, logger);
                    lock (clients)
                        clients.Add(client);
                    new Thread(() =>
                    {
                        client.Run();
                        lock (clients)
                            clients.Remove(client);
                    }) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { } // stopped
            catch (ObjectDisposedException) { }
            catch (Exception e)
            {
                logger.LogException("WebDAV server stopped accepting", e);
            }
        }

        public void Stop()
        {
            listener?.Stop();
            listener = null;
            lock (clients)
            {
                foreach (var client in clients)
                    client.Dispose();
                clients.Clear();
            }
            logger.GlobalLog("Stopped listening on " + address + ":" + port);
        }
    }
}
