using System;
using System.Linq;
using Microsoft.Win32;

namespace WinGuiV4.Utilities
{
    public static partial class ContextEnvironment
    {
        /// <summary>
        /// Puts the local WebDAV server's host name (drive.zenlavo.com, 127.0.0.1 by the hosts file) among the proxy exceptions
        /// of the user's Internet settings, so that Windows' WebDAV client reaches the server directly and not through a proxy.
        /// </summary>
        public static void ConfigWebDavAsProxyException()
        {
            const string webDavHost = "drive.zenlavo.com";
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings"))
            {
                var entries = ((key.GetValue("ProxyOverride") as string) ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (entries.Contains(webDavHost, StringComparer.OrdinalIgnoreCase))
                    return;
                entries.Insert(0, webDavHost);
                key.SetValue("ProxyOverride", string.Join(";", entries));
            }
        }
    }
}
