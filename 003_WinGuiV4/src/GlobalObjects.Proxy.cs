using System;
using System.Security;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using Settings = WinGuiV4.Properties.Settings;

namespace WinGuiV4
{
    /// <summary>
    /// The proxy and bandwidth settings of the program: kept in the GUI's settings (Properties.Settings, the proxy
    /// credentials in the user's secure store) and handed to the core.
    /// </summary>
    public partial class GlobalObjects
    {
        private ProxyDetector proxyDetector;

        /// <summary>Reads the saved proxy and finds the system's proxy.</summary>
        public ProxyDetector ProxyDetector
        {
            get { return proxyDetector ?? (proxyDetector = new ProxyDetector()); }
        }

        /// <summary>
        /// Saves the proxy (with its mode when the data carries one) and sets it in the core. With <paramref name="saveCredentials"/>
        /// the user name and password go to the secure store; a proxy without authentication drops the stored ones.
        /// </summary>
        public void SetProxy(ProxyData proxy, bool useAuthentication, bool saveCredentials, string userName, SecureString password)
        {
            ProxyDetector.Save(proxy, useAuthentication);
            if (!useAuthentication)
                ContextEnvironment.RemoveProxyCredentialsData();
            else if (saveCredentials)
                ContextEnvironment.SaveProxyCredentialsData(userName, password);

            applyProxy(CreateProxySettings(ZenlavoApiFactory, proxy, useAuthentication, userName, password));
        }

        /// <summary>
        /// At start: the saved proxy goes to the core with its saved credentials; in Autodetect mode the system's proxy is
        /// looked for again (in the background) and the saved credentials go with it where it asks for a password.
        /// </summary>
        private void applySavedProxy()
        {
            ProxySettingsData saved = ProxyDetector.GetProxyFromSavedSettings(false);
            if (saved.SettingType == ProxySettingTypes.Autodetect)
                Task.Run(() => applyProxy(withSavedCredentials(ProxyDetector.CheckProxyAccessibility())));
            else
                Workspace.SetProxySettings(withSavedCredentials(saved));
        }

        private ProxySettings withSavedCredentials(ProxyData proxy)
        {
            SecureStoreData credentials = proxy != null && proxy.IsCustomPasswordProtected ? ContextEnvironment.GetProxyCredentialsData() : null;
            return CreateProxySettings(ZenlavoApiFactory, proxy, credentials != null, credentials?.UserEmail, credentials?.Password);
        }

        /// <summary>Forgets the saved proxy and its credentials and lets the core connect without a proxy.</summary>
        public void ResetSavedAndSetProxy()
        {
            ProxyDetector.ResetSaved();
            ContextEnvironment.RemoveProxyCredentialsData();

            applyProxy(CreateProxySettings(ZenlavoApiFactory, null, false, null, null));
        }

        /// <summary>The core's proxy settings for the proxy data (no proxy for null); user and password only where authentication is used.</summary>
        internal static ProxySettings CreateProxySettings(IZenlavoApiFactory factory, ProxyData proxy, bool useAuthentication, string userName, SecureString password)
        {
            var settings = factory.CreateProxySettings();
            settings.ProxyType = proxy != null && !proxy.IsEmpty ? proxy.Type : ProxyType.None;
            settings.ProxyHost = settings.ProxyType != ProxyType.None ? proxy.Host : "";
            settings.ProxyPort = settings.ProxyType != ProxyType.None ? proxy.Port : (ushort)0;
            settings.UseAuth = settings.ProxyType != ProxyType.None && useAuthentication;
            settings.ProxyUser = settings.UseAuth ? userName ?? "" : "";
            settings.ProxyPass = settings.UseAuth && password != null ? password : new SecureString();
            return settings;
        }

        private void applyProxy(ProxySettings settings)
        {
            Guard(() => Workspace.SetProxySettings(settings), e => LogACoreError(e), e => Log(true, "Failed to set the proxy.", e, WinguiErrorCodes.SettingsError));
        }

        /// <summary>Saves the bandwidth limits (KB/s, 0 for none) and sets them in the core's global profile.</summary>
        public void SetBandwidth(bool downloadLimitSet, int downloadLimit, bool uploadLimitSet, int uploadLimit)
        {
            Settings.Default.MaxDownloadSpeed = downloadLimitSet && downloadLimit > 0 ? downloadLimit : 0;
            Settings.Default.MaxUploadSpeed = uploadLimitSet && uploadLimit > 0 ? uploadLimit : 0;
            try
            {
                Settings.Default.Save();
            }
            catch (Exception ex)
            {
                Log(true, "Failed to save the bandwidth settings.", ex, WinguiErrorCodes.SettingsError);
            }

            Guard(() =>
            {
                using (var globalProfile = Workspace.GetGlobalProfile())
                {
                    var limits = ZenlavoApiFactory.CreateBandwidthSettings();
                    limits.MaxDownloadSpeed = (ulong)Settings.Default.MaxDownloadSpeed * 1024;
                    limits.MaxUploadSpeed = (ulong)Settings.Default.MaxUploadSpeed * 1024;
                    globalProfile.WriteLockAction(profile => profile.SetSimpleBandwidthLimit(limits));
                    globalProfile.UpdateBandwidthLimits();
                    LogACoreError(globalProfile.Save());
                }
            }, e => LogACoreError(e), e => Log(true, "Failed to set the bandwidth limits.", e, WinguiErrorCodes.SettingsError));
        }
    }
}
