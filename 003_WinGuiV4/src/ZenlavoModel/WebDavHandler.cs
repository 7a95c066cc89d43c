/*
 * Starts a loopback-only WebDAV server over the store and, when the setting is on, maps it to a
 * drive letter. StartWebDav calls TryStartWebdav on successive ports until one attempt succeeds.
 * Each attempt builds a URL from the port and a random path segment that is stored per user in the
 * registry. It wraps the store in a chain of request handlers and starts the HTTP server. Errors
 * are forwarded to the global log through coreLog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using DotNetApiInterface.Enums;
using Microsoft.Win32;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;
using WinGuiV4.WebDAV;
using WinGuiV4.WebDAV.WebDAV;

namespace WinGuiV4.ZenlavoModel
{
    public static class WebDavHandler
    {
        private static HttpServerLogger httpLogger;
        private static HttpServer httpServer;
        private static ZenlavoWebDavStore store;
        public static bool WebDavRunning { get; private set; }
        public static string ServerUrl { get; private set; }
        public static string ServerNetworkPath { get; private set; }
        private static Action<string, LogSeverity> logHandler;

        /// <summary>
        /// Each character uses four random bytes. The UInt32 value is scaled into 0..1 and
        /// multiplied by the 62 characters in chars, so 2147483648 gives about 0.5, index 31, the
        /// letter F.
        /// </summary>
        private static string GenerateReadableRandom(int passLen)
        {
            var bytes = new byte[4 * passLen];
            RandomNumberGenerator.Create().GetBytes(bytes);
            var result = new string(Enumerable.Range(0, bytes.Length / 4).Select(idx => chars[(int)(BitConverter.ToUInt32(bytes, idx * 4) / 4294967295.0d * chars.Length)]).ToArray());
            return result;
        }

        private static bool TryStartWebdav(int port)
        {
            var path = GenerateReadableRandom(8);

            try
            {
                // A stored value wins over the fresh one, so the path stays the same across runs.
                // If the registry access throws, the fresh random value is used for this attempt
                // only.
                using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Zenlavo"))
                {
                    if (key != null)
                    {
                        var potentialPath = key.GetValue("WebDavPathPassword") as string;
                        if (potentialPath != null)
                        {
                            path = potentialPath;
                        }
                        else
                        {
                            key.SetValue("WebDavPathPassword", path);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                coreLog("Failed to start WebDAV for now! " + ex, LogSeverity.Error);
            }

            var webDavPath = "Tresors_" + path;
            ServerUrl = "http://drive.zenlavo.com:" + port + "/" + webDavPath + "/";
            // This is the same port and path as ServerUrl, written in the UNC form with @port that
            // Windows uses for WebDAV shares.
            ServerNetworkPath = @"\\drive.zenlavo.com@" + port + @"\" + webDavPath + @"\";
            if (httpLogger == null)
                httpLogger = new HttpServerLogger(new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "\\httplog.txt", true) { AutoFlush = true });
            store = new ZenlavoWebDavStore();
            // RestrictFileExtensions wraps the store directly. WebDavPathAuthentication is bound
            // to the Tresors_ path, and WebDavRequestHandler's log feeds both the HTTP log and
            // coreLog. WebDavOfficeAutoTrust is the outermost handler.
            var reqHandler = new WebDavOfficeAutoTrust(new WebDavRequestHandler(new WebDavPathAuthentication(new RestrictFileExtensions(store), webDavPath))
                {
                    Log =
                        (mess, sev) =>
                            {
                                httpLogger.GlobalLog(mess);
                                coreLog(mess, sev);
                            }
                });

            httpServer = new HttpServer(IPAddress.Loopback, port, reqHandler, httpLogger);
            try
            {
                httpServer.Start();
            }
            catch (SocketException ex)
            {
                // Every socket failure returns false, so StartWebDav moves on to another port.
                if (ex.ErrorCode == 10013) //Access denied.
                {
                    return false;
                }
                else
                {
                    return false; //Also error.
                }
            }
            catch (Exception ex)
            {
                coreLog("Failed to start WebDAV for now! " + ex, LogSeverity.Error);
                return false;
            }

            bool pathExists;
            try
            {
                // One specific HRESULT counts as absent, and other IOExceptions propagate to
                // StartWebDav's catch, which logs them and ends the retries. Any other exception
                // counts as present, and the result is only printed.
                pathExists = Directory.Exists(ServerNetworkPath);
            }
            catch (IOException dex)
            {
                if (Marshal.GetHRForException(dex) == -2147024843)
                {
                    pathExists = false;
                }
                else
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                pathExists = true;
                coreLog("Failed to check WebDAV path! " + ex, LogSeverity.Error);
            }
            if (pathExists)
                Console.WriteLine("warn, pathcheck fail");

            if (WinGuiV4.Properties.Settings.Default.EnableZenlavoDrive)
            {
                // Maps drive T: to the server URL in a hidden process, without waiting for it to
                // finish.
                Process.Start(new ProcessStartInfo("net.exe", "use t: \"" + ServerUrl + "\"")
                    {
                        CreateNoWindow = true,
                        UseShellExecute = false,
                        WindowStyle = ProcessWindowStyle.Hidden
                    });
            }

            WebDavRunning = true;

            return true;
        }

        public static void StopWebDav()
        {
            if (httpServer != null)
            {
                httpServer.Stop();
            }
            store.SafeDispose();
            WebDavRunning = false;
        }

        /// <summary>
        /// Only Error and Exception entries are forwarded, both logged as Error. Failures inside
        /// logging are swallowed so they cannot interrupt server startup.
        /// </summary>
        private static void coreLog(string mess, LogSeverity sev)
        {
            try
            {
                if (sev == LogSeverity.Error || sev == LogSeverity.Exception)
                {
                    App.Current.Global.Log(true, mess, WinguiErrorCodes.WebDavError, LogSeverity.Error, null);
                }
            }
            catch { }
        }

        public static void StartWebDav()
        {
            try
            {
                // Ports tried are 7235, then 7236 to 7240, then four random ports from 7235 up to
                // 65534.
                int webDavPort = 7235;
                var rg = new Random();

                for (int retry = 1; retry <= 10; retry++)
                {
                    if (TryStartWebdav(webDavPort))
                        break;

                    if (retry <= 5)
                    {
                        webDavPort = 7235 + retry;
                    }
                    else
                    {
                        webDavPort = rg.Next(7235, 65535);
                    }
                    // Waits retry squared times 200 ms, so 200, 800, 1800 and so on up to 20000
                    // ms, including after the last failed attempt.
                    Thread.Sleep(retry * retry * 200);
                }

                // On success, ContextEnvironment registers the server as a proxy exception.
                // Otherwise the user is warned that documents will be downloaded instead of opened
                // directly.
                if (WebDavRunning)
                {
                    ContextEnvironment.ConfigWebDavAsProxyException();
                    return;
                }
                // WebDAV not running
                NotifyIconManager.Instance.ShowBalloonWarning("Reduced functionality", "Zenlavo will not be able directly open documents from Cloud Browser. They will be downloaded instead.", null, false);
            }
            catch (Exception ex)
            {
                coreLog("Failed to start WebDAV! " + ex, LogSeverity.Error);
            }
        }

        private const string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
    }
}
