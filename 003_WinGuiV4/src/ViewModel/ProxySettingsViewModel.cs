using System;
using System.Globalization;
using System.Security;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>The manual proxy dialog (ProxySettingsWindow): host, port, type and the proxy's sign-in.</summary>
    public class ProxySettingsViewModel : ViewModelBase
    {
        /// <summary>The types offered in the dialog's type list.</summary>
        public ProxyType[] ProxyTypes
        {
            get { return new[] { ProxyType.Http, ProxyType.Socks4, ProxyType.Socks4a, ProxyType.Socks5, ProxyType.Socks5h }; }
        }

        ProxyType _proxyType;
        public ProxyType ProxyType
        {
            get { return this._proxyType; }
            set
            {
                if (this._proxyType == value) return;
                this._proxyType = value;
                NotifyPropertyChanged("ProxyType");
            }
        }

        string _proxyHost;
        public string ProxyHost
        {
            get { return this._proxyHost; }
            set
            {
                if (string.Equals(this._proxyHost, value, StringComparison.Ordinal)) return;
                this._proxyHost = value;
                NotifyPropertyChanged("ProxyHost");
            }
        }

        ushort _proxyPort;
        public ushort ProxyPort
        {
            get { return this._proxyPort; }
            set
            {
                if (this._proxyPort == value) return;
                this._proxyPort = value;
                NotifyPropertyChanged("ProxyPort");
                NotifyPropertyChanged("ProxyPort_string");
            }
        }

        public string ProxyPort_string
        {
            get { return this.ProxyPort != 0 ? this.ProxyPort.ToString(CultureInfo.InvariantCulture) : ""; }
            set
            {
                ushort newVal;
                this.ProxyPort = ushort.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out newVal) ? newVal : (ushort)0;
                NotifyPropertyChanged("ProxyPort_string");
            }
        }

        bool _authenticationRequired;
        public bool AuthenticationRequired
        {
            get { return this._authenticationRequired; }
            set
            {
                if (this._authenticationRequired == value) return;
                this._authenticationRequired = value;
                NotifyPropertyChanged("AuthenticationRequired");

                if (!value)
                    this.ProxyUserName = "";
            }
        }

        string _proxyUserName;
        public string ProxyUserName
        {
            get { return this._proxyUserName; }
            set
            {
                if (string.Equals(this._proxyUserName, value, StringComparison.Ordinal)) return;
                this._proxyUserName = value;
                NotifyPropertyChanged("ProxyUserName");
            }
        }

        /// <summary>The password typed in the dialog (set by the view when the proxy is set).</summary>
        public SecureString ProxyPassword { get; set; }

        public ProxySettingsViewModel()
        {
            this.ProxyType = ProxyType.Http;
            this.ProxyHost = "";
            this.ProxyUserName = "";
        }

        /// <summary>Fills the dialog with the saved proxy and the stored user name.</summary>
        public void Initialize(ProxySettingsData proxySettings)
        {
            if (proxySettings == null)
                return;

            this.ProxyHost = proxySettings.Host;
            this.ProxyPort = proxySettings.Port;
            if (proxySettings.Type != ProxyType.None)
                this.ProxyType = proxySettings.Type;
            this.AuthenticationRequired = proxySettings.IsCustomPasswordProtected;

            if (this.AuthenticationRequired)
            {
                SecureStoreData secureData = ContextEnvironment.GetProxyCredentialsData();
                if (secureData != null)
                    this.ProxyUserName = secureData.UserEmail;
            }
        }
    }
}
