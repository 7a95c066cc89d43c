using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.WebDAV;
using WebDavUtils = WinGuiV4.WebDAV.WebDavAdminUtils;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The GUI's side of the local WebDAV server (WebDavHandler): starts it after sign-in when direct file open or Zenlavo Drive is on
    /// (GlobalData.EnableDFO / EnableZenlavoDrive), maps Zenlavo Drive to a letter (WebDavMountHelper) and watches that the drive's
    /// host name still points at this computer (DnsHijackDetector); tells the cloud browser and the dialogs what is available.
    /// </summary>
    public class WebDavUiHandler
    {
        private const string DriveHost = "drive.zenlavo.com";

        public static WebDavUiHandler Instance { get; } = new WebDavUiHandler();

        private DnsHijackDetector hijackDetector;

        /// <summary>The hosts file maps the server's host name to this computer (WebDavAdminUtils' administrator run writes it).</summary>
        private static bool hostReady;

        /// <summary>Files of the cloud can be opened straight through the server (direct file open).</summary>
        public static bool DfoAvailable
        {
            get { return WebDavHandler.WebDavRunning && hostReady; }
        }

        /// <summary>Zenlavo Drive is mapped to WebDavMountHelper.DriveLetter.</summary>
        public static bool DriveAvailable
        {
            get { return DfoAvailable && !string.IsNullOrEmpty(WebDavMountHelper.DriveLetter); }
        }

        /// <summary>The server's UNC path (\\host@port\Tresors_...\), under which the tresors lie by name.</summary>
        public static string ServerNetworkPath
        {
            get { return WebDavHandler.ServerNetworkPath; }
        }

        /// <summary>Whether a path lies on Zenlavo Drive.</summary>
        public static bool IsAvailableOnDrivePath(string path)
        {
            return DriveAvailable && path != null
                && path.StartsWith(WebDavMountHelper.DriveLetter + ":", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Whether a path (a dropped or pasted file) is served by the WebDAV server, through its UNC path or the drive.</summary>
        public static bool IsWebDavFile(string path)
        {
            if (!DfoAvailable || path == null)
                return false;
            return path.StartsWith(ServerNetworkPath, StringComparison.OrdinalIgnoreCase) || IsAvailableOnDrivePath(path);
        }

        /// <summary>Starts the server in the background (its port retries wait), then maps the drive when Zenlavo Drive is on.</summary>
        public void StartWebDav()
        {
            var settings = App.Current.Global.GlobalSpecificData;
            if (!settings.EnableDFO && !settings.EnableZenlavoDrive)
                return;

            Task.Run(() =>
            {
                WebDavUtils.Try(() => hostReady = WebDavUtils.IsDriveInHostFile(), "Reading the hosts file");
                if (!WebDavHandler.WebDavRunning)
                    WebDavHandler.StartWebDav();
                if (!WebDavHandler.WebDavRunning || !hostReady || !settings.EnableZenlavoDrive)
                    return;

                WebDavMountHelper.MountTheZenlavoDrive();

                hijackDetector?.Stop();
                hijackDetector = new DnsHijackDetector(new Dictionary<string, byte[]> { { DriveHost, IPAddress.Loopback.GetAddressBytes() } }, TimeSpan.FromMinutes(5))
                {
                    OnHijackStateChanged = (domain, notHijacked) =>
                    {
                        if (!notHijacked)
                            NotifyIconManager.Instance.ShowBalloonWarning(Properties.Resources.WebDav_DnsHijackWarningTitle, Properties.Resources.WebDav_DnsHijackWarningContent);
                    },
                    OnException = e => WebDavUtils.CoreLog("Zenlavo Drive host name check failed", LogSeverity.Warning, e)
                };
                hijackDetector.Start();
            });
        }

        /// <summary>The drive's issues: the administrator run writes the hosts line and starts WebClient, the drive is mapped again, and the server's start (with the host's check) follows; false when it failed.</summary>
        public bool ResolveDriveIssues()
        {
            bool resolved = WebDavMountHelper.RunAdminToolsAndRemount();
            StartWebDav();
            return resolved;
        }

        /// <summary>Stops the server; with unmountDrive it first removes Zenlavo Drive's letter.</summary>
        public void StopWebDav(bool unmountDrive)
        {
            hijackDetector?.Stop();
            hijackDetector = null;
            if (!WebDavHandler.WebDavRunning)
                return;
            if (unmountDrive && DriveAvailable)
                WebDavMountHelper.UnmountTheZenlavoDrive();
            WebDavHandler.StopWebDav();
        }
    }
}
