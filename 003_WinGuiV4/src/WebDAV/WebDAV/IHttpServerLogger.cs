/*
 * Logging contract with global, per-client and exception entries. LogException's client defaults
 * to null, and every implementation must be disposable.
 */
using System;
using WinGuiV4.WebDAV.HttpServer;

namespace WinGuiV4.WebDAV.WebDAV
{
    public interface IHttpServerLogger : IDisposable {

        void GlobalLog(string data);
        void ClientLog(HttpClientHandler client, string data);
        void LogException(string msg, Exception e, HttpClientHandler client = null);
    }
}
