using System;
using System.Net;
using DotNetApiInterface.Enums;
using WinGuiV4.ViewModel;
using Settings = WinGuiV4.Properties.Settings;

namespace WinGuiV4.Utilities
{
    /// <summary>The proxy data with the proxy mode it was set in (the proxy settings page and the registration's proxy dialog).</summary>
    public class ProxySettingsData : ProxyData
    {
        public ProxySettingTypes SettingType { get; set; }
        public bool IsSaved { get; private set; }

        public ProxySettingsData(string host, ushort port, ProxyType proxyType, ProxySettingTypes settingType, bool useNetworkCredentials = false, bool isCustomPasswordProtected = false, bool isSaved = false)
            : base(host, port, proxyType, useNetworkCredentials, isCustomPasswordProtected)
        {
            SettingType = settingType;
            IsSaved = isSaved;
        }
    }

    /// <summary>
    /// Reads the proxy saved in the GUI's settings and finds the proxy that the system uses (checking that it lets a request through).
    /// </summary>
    public class ProxyDetector
    {
        /// <summary>The address whose way out the system proxy is asked for.</summary>
        public const string ProxyTestUrl = "https://zenlavo.example/";

        private const int ProxyTestTimeout = 10000;

        /// <summary>The saved proxy with its mode; null when none is saved (an empty one with <paramref name="nullIfNotSaved"/> false).</summary>
        public ProxySettingsData GetProxyFromSavedSettings(bool nullIfNotSaved = true)
        {
            ProxySettingTypes mode;
            if (!Enum.TryParse(Settings.Default.ProxyMode, out mode))
                mode = ProxySettingTypes.None;
            ProxyType type;
            if (!Enum.TryParse(Settings.Default.ProxyType, out type))
                type = ProxyType.None;

            var host = Settings.Default.ProxyHost ?? "";
            var port = (ushort)Math.Max(0, Math.Min(ushort.MaxValue, Settings.Default.ProxyPort));
            if (type == ProxyType.None && string.IsNullOrEmpty(host) && port == 0)
                return nullIfNotSaved ? null : new ProxySettingsData("", 0, ProxyType.None, mode);

            return new ProxySettingsData(host, port, type, mode, false, Settings.Default.ProxyAuthRequired, true);
        }

        internal void Save(ProxyData proxy, bool authenticationRequired)
        {
            Settings.Default.ProxyHost = proxy != null ? proxy.Host ?? "" : "";
            Settings.Default.ProxyPort = proxy != null ? proxy.Port : 0;
            Settings.Default.ProxyType = (proxy != null ? proxy.Type : ProxyType.None).ToString();
            Settings.Default.ProxyAuthRequired = proxy != null && authenticationRequired;
            var withMode = proxy as ProxySettingsData;
            if (withMode != null)
                Settings.Default.ProxyMode = withMode.SettingType.ToString();
            save();
        }

        internal void ResetSaved()
        {
            Save(null, false);
        }

        private static void save()
        {
            try
            {
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                App.Current?.Global?.Log(true, "Failed to save the proxy settings.", ex, WinguiErrorCodes.SettingsError);
            }
        }

        /// <summary>
        /// The proxy the system sends <see cref="ProxyTestUrl"/> through, if a request reaches it; whether it asks for a password is
        /// told by its answer (407). Null when the system uses no proxy or the proxy can't be reached.
        /// </summary>
        public ProxyData CheckProxyAccessibility()
        {
            var target = new Uri(ProxyTestUrl);
            IWebProxy systemProxy;
            try
            {
                systemProxy = WebRequest.GetSystemWebProxy();
            }
            catch (Exception)
            {
                return null;
            }
            if (systemProxy == null || systemProxy.IsBypassed(target))
                return null;
            var proxyUri = systemProxy.GetProxy(target);
            if (proxyUri == null || proxyUri == target)
                return null;

            var proxy = new ProxyData(proxyUri.Host, (ushort)proxyUri.Port, ProxyType.Http);
            var request = (HttpWebRequest)WebRequest.Create(target);
            request.Method = "HEAD";
            request.Proxy = new WebProxy(proxyUri);
            request.Timeout = ProxyTestTimeout;
            try
            {
                using (request.GetResponse())
                {
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                if (response == null)
                    return null; // the proxy can't be reached
                proxy.IsCustomPasswordProtected = response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired;
                response.Close();
            }
            return proxy;
        }
    }
}

namespace WinGuiV4.Properties
{
    /// <summary>The saved proxy, beside its mode (ProxyMode).</summary>
    internal sealed partial class Settings
    {
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyHost
        {
            get { return ((string)(this["ProxyHost"])); }
            set { this["ProxyHost"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ProxyPort
        {
            get { return ((int)(this["ProxyPort"])); }
            set { this["ProxyPort"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public string ProxyType
        {
            get { return ((string)(this["ProxyType"])); }
            set { this["ProxyType"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProxyAuthRequired
        {
            get { return ((bool)(this["ProxyAuthRequired"])); }
            set { this["ProxyAuthRequired"] = value; }
        }
    }
}
