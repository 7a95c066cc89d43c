using System;
using System.Collections.Generic;
using DotNetApiInterface.Enums;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.WebDAV
{
    /// <summary>
    /// The drive helpers that WebDavMountHelper calls as WebDavUtils (the class of WebDAVUtils.cs, which declares it as WebDavAdminUtils).
    /// </summary>
    public static partial class WebDavAdminUtils
    {
        public static void CoreLog(string mess, LogSeverity sev, Exception ex)
        {
            if (ex == null)
                CoreLog(mess, sev);
            else
                App.Current.Global.Log(true, mess, ex, WinguiErrorCodes.WebDavError, sev);
        }

        /// <summary>Runs the action; an exception is logged with the description instead of thrown.</summary>
        public static void Try(Action action, string description)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                CoreLog(description + " failed", LogSeverity.Error, ex);
            }
        }

        /// <summary>Connects a local device name ("T:") to a network path (the WebDAV server's \\host@port\path\).</summary>
        /// <returns>the Win32 error code of WNetAddConnection2 (Win32ErrorCodes)</returns>
        public static int AddNetworkConnection(string localName, string remoteName)
        {
            var resource = new WinApi.NetResource
            {
                Type = WinGuiV4.WebDAV.WebDAV.ResourceType.Disk,
                LocalName = localName,
                RemoteName = remoteName.TrimEnd('\\')
            };
            return WinApi.WNetAddConnection2(resource, null, null, 0);
        }
    }

    internal static class DictionaryExtensions
    {
        /// <summary>The value of the key, or defaultValue when the dictionary lacks it (HandleZenlavoDriveAdminArgument's "thumbs").</summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}
