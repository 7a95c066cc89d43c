using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using DotNetApiInterface.Enums;
using Microsoft.Win32;
using WinGuiV4.GuiModel;
using WinGuiV4.Outlook;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;
using WinGuiV4.WebDAV;
using WinGuiV4.Windows;
using WinGuiV4.Windows.SettingsWindow;
using WinGuiV4.ZenlavoModel;
using Settings = WinGuiV4.Properties.Settings;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The settings page of the main window (IntegratedSettingsWindow, shown while MainWindowVM.SettingsSelected):
    /// start with Windows, language, bandwidth limits, proxy, the Zenlavo drive and its issues, Outlook's add-in, the password,
    /// the account portal and the sign-out. Each change is saved and applied at once (the language at the next start).
    /// </summary>
    public class IntegratedSettingsViewModel : ViewModelBase
    {
        private readonly GlobalObjects global;
        private readonly MainModel main;
        private const string WebClientService = "WebClient";
        private readonly string selfAutoStartCmd = "\"" + Assembly.GetExecutingAssembly().Location + "\" /tray";

        public IntegratedSettingsViewModel(MainModel main)
        {
            this.main = main;
            this.global = main.Global;

            this.Languages = readLanguages();
            this._selectedLanguage = this.Languages.FirstOrDefault(l => l.Language == this.global.SelectedZenlavoLanguage);

            this._downloadLimit = (int)Settings.Default.MaxDownloadSpeed;
            this._uploadLimit = (int)Settings.Default.MaxUploadSpeed;
            this.MinimumBandwidthLimit = readMinimumBandwidthLimit();
            this.loadProxyFromSavedSettings();
            this.RefreshIssues();

            ChangePasswordCommand = new DelegateCommand(param =>
            {
                var host = App.Current.MainWindow as IDialogHostWindow;
                if (host == null)
                    return;
                var dialog = new ChangePasswordWindow { DataContext = new ChangePasswordViewModel(this.global, this.main.CurrentUser.UserHandler.GetEmail()), HostWindow = host };
                host.ShowModalDialog(dialog);
            });
            AccountPortalCommand = new DelegateCommand(param =>
                new AccountPortalViewModel(this.global, this.main.CurrentUser.UserHandler.GetEmail()).OpenAccountPortal(AccountPortalSubpage.Main));
            LogoutCommand = new DelegateCommand(param => this.main.Logout(LogoutReason.Normal, LogoutMode.Default));
            this.refreshOutlookPlugin();
            InstallOutlookPluginCommand = new DelegateCommand(async param => await changeOutlookPlugin(() => OutlookHelpers.CheckAndUpdatePlugin(true)));
            RemoveOutlookPluginCommand = new DelegateCommand(async param => await changeOutlookPlugin(() => OutlookHelpers.UninstallOutlook(false)));
        }

        public ICommand ChangePasswordCommand { get; private set; }
        public ICommand AccountPortalCommand { get; private set; }
        public ICommand LogoutCommand { get; private set; }

        #region Start with Windows

        public bool AutoStart
        {
            get
            {
                try
                {
                    using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(SettingsViewModel.RunRegKey, false))
                        return rk != null && (rk.GetValue(SettingsViewModel.ZenlavoRegKey) as string) == this.selfAutoStartCmd;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    SettingsViewModel.SetAutoStart(Assembly.GetExecutingAssembly().Location);
                }
                else
                {
                    try
                    {
                        using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(SettingsViewModel.RunRegKey, true))
                            rk?.DeleteValue(SettingsViewModel.ZenlavoRegKey, false);
                    }
                    catch (Exception exc)
                    {
                        this.global.Log(true, "Failed to delete regkey.", exc, WinguiErrorCodes.SettingsError, LogSeverity.Error);
                    }
                }
                NotifyPropertyChanged("AutoStart");
            }
        }

        #endregion

        #region Language

        public ZenlavoLanguage[] Languages { get; private set; }

        /// <summary>Set by the view: selects <see cref="SelectedLanguage"/> in its list.</summary>
        public Action DrotSetLanguage { get; set; }

        /// <summary>The languages the core offers of those the program has texts of.</summary>
        private ZenlavoLanguage[] readLanguages()
        {
            IDictionary<string, string> offered;
            var err = this.global.ExecuteGetAvailableLanguages(out offered);
            if (err.IsError)
                this.global.Log(false, "Failed to list the languages.", WinguiErrorCodes.SettingsError, LogSeverity.Warning, err);
            return (offered ?? new Dictionary<string, string>())
                .Where(l => GlobalObjects.LanguageCodeOf(GlobalObjects.LanguageOf(l.Key)) == l.Key)
                .Select(l => new ZenlavoLanguage { Language = GlobalObjects.LanguageOf(l.Key), NiceLanguageCode = l.Key, LanguageName = l.Value, CountrySpecificLanguageName = l.Value }).ToArray();
        }

        ZenlavoLanguage _selectedLanguage;
        /// <summary>
        /// The language of the program's texts: kept in the machine settings and told to the account; the texts change at the next start,
        /// which the user is offered now.
        /// </summary>
        public ZenlavoLanguage SelectedLanguage
        {
            get { return this._selectedLanguage; }
            set
            {
                if (value == null || this._selectedLanguage == value) return;
                this._selectedLanguage = value;
                NotifyPropertyChanged("SelectedLanguage");
                this.DrotSetLanguage.SafeInvoke();
                this.global.GlobalSpecificData.LanguageCode = value.NiceLanguageCode;
                languageChanged(value.NiceLanguageCode, value.Language != this.global.SelectedZenlavoLanguage);
            }
        }

        private async void languageChanged(string languageCode, bool needsRestart)
        {
            var err = await Task.Run(() => this.main.CurrentUser.ExecuteSetAccountLanguage(languageCode));
            if (err.IsError)
                this.global.Log(false, "Failed to set the account's language.", WinguiErrorCodes.SettingsError, LogSeverity.Warning, err);
            if (needsRestart && await MessageBoxShows.ShowSomeQuestionDialogAsync(Resources.Language_ChangeDetected, Resources.Language_ChangeDetectedApply, Resources.MessageBox_Later, MessageBoxIconTypes.None))
                ModelInitializer.KillAndHardRestartClientNow();
        }

        #endregion

        #region Bandwidth

        /// <summary>The smallest limit the core takes, in KB/s.</summary>
        public long MinimumBandwidthLimit { get; private set; }

        private long readMinimumBandwidthLimit()
        {
            try
            {
                using (var globalProfile = this.global.Workspace.GetGlobalProfile())
                    return (long)(globalProfile.GetMinimumBandwidthSettings().MaxDownloadSpeed / 1024);
            }
            catch (Exception ex)
            {
                this.global.Log(false, "Failed to read the minimum bandwidth limit.", ex, WinguiErrorCodes.SettingsError, LogSeverity.Warning);
                return 0;
            }
        }

        int _downloadLimit;
        public bool DownloadLimitSet
        {
            get { return this._downloadLimit > 0; }
            set
            {
                if (value == this.DownloadLimitSet) return;
                this._downloadLimit = value ? (int)Math.Max(1, this.MinimumBandwidthLimit) : 0;
                bandwidthChanged();
            }
        }

        public string DownloadLimit_string
        {
            get { return this._downloadLimit > 0 ? this._downloadLimit.ToString(CultureInfo.InvariantCulture) : ""; }
            set
            {
                int newVal;
                if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out newVal) || newVal < this.MinimumBandwidthLimit || newVal == this._downloadLimit)
                    return;
                this._downloadLimit = newVal;
                bandwidthChanged();
            }
        }

        int _uploadLimit;
        public bool UploadLimitSet
        {
            get { return this._uploadLimit > 0; }
            set
            {
                if (value == this.UploadLimitSet) return;
                this._uploadLimit = value ? (int)Math.Max(1, this.MinimumBandwidthLimit) : 0;
                bandwidthChanged();
            }
        }

        public string UploadLimit_string
        {
            get { return this._uploadLimit > 0 ? this._uploadLimit.ToString(CultureInfo.InvariantCulture) : ""; }
            set
            {
                int newVal;
                if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out newVal) || newVal < this.MinimumBandwidthLimit || newVal == this._uploadLimit)
                    return;
                this._uploadLimit = newVal;
                bandwidthChanged();
            }
        }

        private void bandwidthChanged()
        {
            NotifyPropertyChanged("DownloadLimitSet");
            NotifyPropertyChanged("DownloadLimit_string");
            NotifyPropertyChanged("UploadLimitSet");
            NotifyPropertyChanged("UploadLimit_string");
            this.global.SetBandwidth(this.DownloadLimitSet, this._downloadLimit, this.UploadLimitSet, this._uploadLimit);
        }

        #endregion

        #region Proxy

        ProxySettingTypes _proxyMode;
        public ProxySettingTypes ProxyMode
        {
            get { return this._proxyMode; }
            private set
            {
                this._proxyMode = value;
                NotifyPropertyChanged("ProxyMode");
                NotifyPropertyChanged("NoProxySelected");
                NotifyPropertyChanged("AutodetectProxySelected");
                NotifyPropertyChanged("ManualProxySelected");
            }
        }

        public bool NoProxySelected { get { return this.ProxyMode == ProxySettingTypes.None; } }
        public bool AutodetectProxySelected { get { return this.ProxyMode == ProxySettingTypes.Autodetect; } }
        public bool ManualProxySelected { get { return this.ProxyMode == ProxySettingTypes.Manual; } }

        string _proxyAddress;
        /// <summary>host:port of the proxy in use, empty without one.</summary>
        public string ProxyAddress
        {
            get { return this._proxyAddress; }
            private set
            {
                this._proxyAddress = value;
                NotifyPropertyChanged("ProxyAddress");
            }
        }

        bool _autodetectingProxy;
        public bool AutodetectingProxy
        {
            get { return this._autodetectingProxy; }
            private set
            {
                if (this._autodetectingProxy == value) return;
                this._autodetectingProxy = value;
                NotifyPropertyChanged("AutodetectingProxy");
            }
        }

        private void loadProxyFromSavedSettings()
        {
            ProxySettingsData saved = this.global.ProxyDetector.GetProxyFromSavedSettings(false);
            this.ProxyMode = saved.SettingType;
            this.ProxyAddress = saved.IsEmpty || saved.Type == ProxyType.None ? "" : saved.Host + ":" + saved.Port;
        }

        /// <summary>
        /// Sets the proxy mode: none; autodetect (the system's proxy, with a sign-in when it asks for one); manual (the proxy dialog).
        /// A dialog that is cancelled leaves the saved proxy as it was.
        /// </summary>
        public async Task UpdateSelectedProxyMode(ProxySettingTypes mode)
        {
            if (this.AutodetectingProxy)
                return;

            var host = App.Current.MainWindow as IDialogHostWindow;
            switch (mode)
            {
                case ProxySettingTypes.None:
                    this.global.SetProxy(new ProxySettingsData("", 0, ProxyType.None, ProxySettingTypes.None), false, false, null, null);
                    break;

                case ProxySettingTypes.Autodetect:
                    this.ProxyMode = mode;
                    this.AutodetectingProxy = true;
                    ProxyData detected = await Task.Run(() => this.global.ProxyDetector.CheckProxyAccessibility());
                    this.AutodetectingProxy = false;

                    if (detected == null)
                    {
                        this.global.SetProxy(new ProxySettingsData("", 0, ProxyType.None, ProxySettingTypes.Autodetect), false, false, null, null);
                    }
                    else if (detected.IsCustomPasswordProtected && host != null)
                    {
                        var proxyVM = new ProxyAuthViewModel();
                        proxyVM.InitializeProxyAuthViewModel(detected.Host, detected.Port);
                        var authW = new ProxyAuthWindow { DataContext = proxyVM, HostWindow = host };
                        if ((await host.ShowModalDialogQuestionAsync(authW)).IsTrue())
                            this.global.SetProxy(new ProxySettingsData(detected.Host, detected.Port, detected.Type, ProxySettingTypes.Autodetect, false, true), true, false, proxyVM.Username, proxyVM.Password);
                    }
                    else
                    {
                        this.global.SetProxy(new ProxySettingsData(detected.Host, detected.Port, detected.Type, ProxySettingTypes.Autodetect), false, false, null, null);
                    }
                    break;

                case ProxySettingTypes.Manual:
                    if (host == null)
                        break;
                    var proxySettingsVM = new ProxySettingsViewModel();
                    proxySettingsVM.Initialize(this.global.ProxyDetector.GetProxyFromSavedSettings(false));
                    var proxySettingsWin = new ProxySettingsWindow { DataContext = proxySettingsVM, HostWindow = host };
                    if ((await host.ShowModalDialogQuestionAsync(proxySettingsWin)).IsTrue())
                    {
                        var proxy = new ProxySettingsData(proxySettingsVM.ProxyHost, proxySettingsVM.ProxyPort, proxySettingsVM.ProxyType, ProxySettingTypes.Manual, false, proxySettingsVM.AuthenticationRequired);
                        this.global.SetProxy(proxy, proxySettingsVM.AuthenticationRequired, true, proxySettingsVM.ProxyUserName, proxySettingsVM.ProxyPassword);
                    }
                    break;
            }

            this.loadProxyFromSavedSettings();
        }

        #endregion

        #region Zenlavo drive

        /// <summary>The local drive (WebDAV) that opens cloud files directly; switching it starts or stops the drive at once.</summary>
        public bool EnableZenlavoDrive
        {
            get { return Settings.Default.EnableZenlavoDrive; }
            set
            {
                if (Settings.Default.EnableZenlavoDrive == value) return;
                Settings.Default.EnableZenlavoDrive = value;
                this.global.GlobalSpecificData.EnableZenlavoDrive = value;
                try
                {
                    Settings.Default.Save();
                }
                catch (Exception ex)
                {
                    this.global.Log(true, "Failed to save the drive setting.", ex, WinguiErrorCodes.SettingsError, LogSeverity.Error);
                }
                if (value)
                    WebDavUiHandler.Instance.StartWebDav();
                else
                    WebDavUiHandler.Instance.StopWebDav(true);
                NotifyPropertyChanged("EnableZenlavoDrive");
                this.RefreshIssues();
            }
        }

        #endregion

        #region Outlook

        public ICommand InstallOutlookPluginCommand { get; private set; }
        public ICommand RemoveOutlookPluginCommand { get; private set; }

        bool _outlookPluginInstalled;
        /// <summary>Outlook's Zenlavo add-in is installed: it can be updated or removed, else installed.</summary>
        public bool OutlookPluginInstalled
        {
            get { return this._outlookPluginInstalled; }
            private set
            {
                this._outlookPluginInstalled = value;
                NotifyPropertyChanged("OutlookPluginInstalled");
                NotifyPropertyChanged("OutlookInstallText");
            }
        }

        public string OutlookInstallText { get { return this.OutlookPluginInstalled ? Resources.Outlook_UpdatePlugin : Resources.Outlook_InstallPlugin; } }

        private void refreshOutlookPlugin()
        {
            this.OutlookPluginInstalled = OutlookHelpers.IsOutlookPluginInstalled() != OutlookInstallationResult.NotInstalled;
        }

        private async Task changeOutlookPlugin(Action change)
        {
            await Task.Run(change);
            this.refreshOutlookPlugin();
        }

        #endregion

        #region Issues

        string _driveIssue;
        /// <summary>What keeps the switched-on drive from working (a WebDav_Issues_* text); null without an issue.</summary>
        public string DriveIssue
        {
            get { return this._driveIssue; }
            private set
            {
                this._driveIssue = value;
                NotifyPropertyChanged("DriveIssue");
                NotifyPropertyChanged("IssuesDetected");
            }
        }

        public bool IssuesDetected { get { return this.DriveIssue != null; } }

        bool _issueDetailsShown;
        public bool IssueDetailsShown
        {
            get { return this._issueDetailsShown; }
            private set
            {
                this._issueDetailsShown = value;
                NotifyPropertyChanged("IssueDetailsShown");
            }
        }

        public void RefreshIssues()
        {
            try
            {
                this.DriveIssue = !this.EnableZenlavoDrive ? null
                    : !ServiceHelper.Exists(WebClientService) ? Resources.WebDav_Issues_WebClientNotInstalled
                    : !ServiceHelper.IsRunning(WebClientService) ? Resources.WebDav_Issues_WebClientNotRunning
                    : !WebDavAdminUtils.IsDriveInHostFile() ? Resources.WebDav_Issues_HostResolutionProblem
                    : null;
            }
            catch (Exception ex)
            {
                this.global.Log(false, "Failed to check the drive's issues.", ex, WinguiErrorCodes.SettingsError, LogSeverity.Warning);
            }
        }

        /// <summary>Shows or hides what the detected issue is.</summary>
        public void IssuesDetectedClick()
        {
            this.IssueDetailsShown = !this.IssueDetailsShown;
        }

        /// <summary>The administrator run sets up the drive (hosts line, WebClient), then the drive is mapped again.</summary>
        public async void IssuesDetectedResolveNowClick()
        {
            if (!await Task.Run(() => WebDavUiHandler.Instance.ResolveDriveIssues()))
                MessageBoxShows.ShowUnknownErrorDialog(Resources.WebDav_ResolveIssueFailedHeader, Resources.MessageBox_OK, MessageBoxIconTypes.Error, false, Resources.WebDav_ResolveIssueFailedDescription);
            this.RefreshIssues();
        }

        #endregion
    }
}
