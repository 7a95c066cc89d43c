using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using WinGuiV4.WebDAV.HttpServer;

namespace WinGuiV4.WebDAV.WebDAV
{
    /// <summary>
    /// Lets Microsoft Office edit documents opened from the local WebDAV server: on the first request of an Office program
    /// (User-Agent "Microsoft Office Word/16.0..." and the like) the server's address becomes one of that program's trusted locations,
    /// so the document doesn't open in Protected View. Every request then goes on to the inner handler.
    /// </summary>
    public class WebDavOfficeAutoTrust : IHttpRequestHandler
    {
        private static readonly Regex OfficeAgent = new Regex(@"Microsoft Office (?<app>Word|Excel|PowerPoint|Access|Visio|Project|Publisher)/(?<ver>\d+\.\d+)", RegexOptions.IgnoreCase);

        private readonly IHttpRequestHandler inner;
        private readonly HashSet<string> trusted = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public WebDavOfficeAutoTrust(IHttpRequestHandler inner)
        {
            this.inner = inner;
        }

        public HttpResponse ProcessRequest(HttpRequest request)
        {
            var agent = request.GetHeader(HttpConsts.UserAgent);
            var host = request.GetHeader("Host");
            var match = agent == null || host == null ? Match.Empty : OfficeAgent.Match(agent);
            if (match.Success)
            {
                var key = @"Software\Microsoft\Office\" + match.Groups["ver"].Value + @"\" + match.Groups["app"].Value + @"\Security\Trusted Locations";
                bool isNew;
                lock (trusted)
                    isNew = trusted.Add(key);
                if (isNew)
                {
                    try
                    {
                        using (var locations = Registry.CurrentUser.CreateSubKey(key))
                        {
                            locations.SetValue("AllowNetworkLocations", 1, RegistryValueKind.DWord);
                            using (var location = locations.CreateSubKey("ZenlavoDrive"))
                            {
                                location.SetValue("Path", "http://" + host + "/");
                                location.SetValue("AllowSubfolders", 1, RegistryValueKind.DWord);
                                location.SetValue("Description", "Zenlavo Drive");
                            }
                        }
                    }
                    catch (Exception)
                    {
                        lock (trusted)
                            trusted.Remove(key); // try again with the next request
                    }
                }
            }
            return inner.ProcessRequest(request);
        }
    }
}
