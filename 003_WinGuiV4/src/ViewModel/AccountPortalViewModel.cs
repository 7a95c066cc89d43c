using System;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using WinGuiV4.Windows;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Opens the account portal in the browser after the user confirmed the password (ConfirmPasswordWindow):
    /// the password signs in again through the core, then the core gives the portal's address.
    /// </summary>
    public class AccountPortalViewModel : ViewModelBase
    {
        private readonly GlobalObjects global;
        private readonly string userEmail;

        bool _isBusy;
        public bool IsBusy
        {
            get { return this._isBusy; }
            set
            {
                if (this._isBusy == value) return;
                this._isBusy = value;
                NotifyPropertyChanged("IsBusy");
            }
        }

        public AccountPortalViewModel(GlobalObjects global, string userEmail)
        {
            this.global = global;
            this.userEmail = userEmail;
        }

        public void OpenAccountPortal(AccountPortalSubpage subpage)
        {
            if (this.IsBusy)
                return;

            var window = new ConfirmPasswordWindow { DataContext = this, Owner = App.Current.MainWindow };
            if (window.ShowDialog() != true)
                return;

            SecureString password = window.Password;
            this.IsBusy = true;
            AsyncExtension.CallALongRunningProcess(() =>
            {
                string url = null;
                IGarrimexError error = this.global.ExecuteLoginWithPassword(this.userEmail, password);
                if (error == null || !error.IsError)
                    error = this.global.ExecuteGetAccountPortalUrl(out url, subpage);
                return Tuple.Create(error, url);
            }, result => App.Current.Dispatcher.BeginInvoke(new Action(() => portalUrlReceived(result.Item1, result.Item2))),
               () => App.Current.Dispatcher.BeginInvoke(new Action(() => portalUrlReceived(null, null))));
        }

        private void portalUrlReceived(IGarrimexError error, string url)
        {
            this.IsBusy = false;

            if (error != null && error.IsError)
            {
                this.global.LogACoreError(error);
                switch (error.ErrorCode)
                {
                    case GarrimexErrorCode.NetworkConnectionError:
                    case GarrimexErrorCode.NetworkUnknownError:
                    case GarrimexErrorCode.NetworkError:
                    case GarrimexErrorCode.NoInternetConnection:
                    case GarrimexErrorCode.Garrimex_Error_Network_Error:
                        MessageBoxShows.ShowUnknownErrorDialog(Resources.AccountPortal_NetworkError, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                        return;
                }
                MessageBoxShows.ShowUnknownErrorDialog(Resources.AccountPortal_FailedToGetUrl, Resources.MessageBox_OK, MessageBoxIconTypes.Error, true, error.ErrorString);
                return;
            }
            if (string.IsNullOrEmpty(url))
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.AccountPortal_FailedToGetUrl, Resources.MessageBox_OK, MessageBoxIconTypes.Error);
                return;
            }

            CommonUtils.NavigateToWebsite(url);
        }
    }
}
