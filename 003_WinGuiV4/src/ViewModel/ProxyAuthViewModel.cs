using System;
using System.Security;
using System.Windows.Input;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>The sign-in to a detected proxy that asks for a password (ProxyAuthWindow).</summary>
    public class ProxyAuthViewModel : ViewModelBase
    {
        string _proxyAddress;
        /// <summary>host:port of the proxy, shown in the dialog.</summary>
        public string ProxyAddress
        {
            get { return this._proxyAddress; }
            set
            {
                if (string.Equals(this._proxyAddress, value, StringComparison.Ordinal)) return;
                this._proxyAddress = value;
                NotifyPropertyChanged("ProxyAddress");
            }
        }

        string _username;
        public string Username
        {
            get { return this._username; }
            set
            {
                if (string.Equals(this._username, value, StringComparison.Ordinal)) return;
                this._username = value;
                NotifyPropertyChanged("Username");
            }
        }

        /// <summary>The password typed in the dialog (set by the view).</summary>
        public SecureString Password { get; set; }

        bool _rememberCredentials;
        public bool RememberCredentials
        {
            get { return this._rememberCredentials; }
            set
            {
                if (this._rememberCredentials == value) return;
                this._rememberCredentials = value;
                NotifyPropertyChanged("RememberCredentials");
            }
        }

        /// <summary>Stores the user name and password in the secure store when its parameter (remember) is true.</summary>
        public ICommand SaveCredentialsCommand { get; private set; }

        public ProxyAuthViewModel()
        {
            SaveCredentialsCommand = new DelegateCommand(param =>
            {
                if (param is bool && (bool)param)
                    ContextEnvironment.SaveProxyCredentialsData(this.Username, this.Password);
            });
        }

        /// <summary>Prepares the dialog for the proxy, with the user name stored before.</summary>
        public void InitializeProxyAuthViewModel(string host, ushort port)
        {
            this.ProxyAddress = host + ":" + port;
            this.Password = null;

            SecureStoreData stored = ContextEnvironment.GetProxyCredentialsData();
            this.Username = stored != null ? stored.UserEmail : "";
            this.RememberCredentials = stored != null;
        }
    }
}
