/*
 * Describes proxy settings: host and port fixed at construction, plus a proxy type and two
 * credential flags that stay changeable.
 */
using System;
using DotNetApiInterface.Enums;

namespace WinGuiV4.Utilities
{
    public class ProxyData
    {
        public string Host { get; private set; }
        public ushort Port { get; private set; }

        public bool UseNetworkCredentials { get; set; }
        public bool IsCustomPasswordProtected { get; set; }

        public ProxyType Type { get; set; }

        /// <summary>
        /// True only when both flags are false. IsEmpty needs both a null or empty host and port 0,
        /// so host "" with port 8080 is not empty.
        /// </summary>
        public bool CredentialsNotRequired { get { return !UseNetworkCredentials && !IsCustomPasswordProtected; } }
        public bool IsEmpty { get { return string.IsNullOrEmpty(Host) && Port == 0; } }

        public ProxyData(string host, ushort port, ProxyType proxyType, bool useNetworkCredentials = false, bool isCustomPasswordProtected = false)
        {
            Host = host;
            Port = port;
            Type = proxyType;
            UseNetworkCredentials = useNetworkCredentials;
            IsCustomPasswordProtected = isCustomPasswordProtected;
        }
    }
}
