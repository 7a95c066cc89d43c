/*
 * Backs a settings window with bindable state for account details, proxy, bandwidth limits,
 * password change, notification and log options, and autostart at logon.
 * InitializeSettingsViewModel supplies the shared GuiData and OS manager. ShowSettings or
 * ShowSettings_Degraded then open the window through CreateAndShowSettingsWindow, which reloads
 * proxy and bandwidth values from saved settings into this object. Editing proxy or bandwidth
 * values raises the proxySettingsChanged and AnyBandwidthChanges flags. CloseSettingsCommand with
 * "ok_pressed" pushes the flagged values to App.Current.Global before closing, while the window's
 * Closed handler reloads the saved proxy. Autostart is stored as a value under the per-user Run
 * registry key.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using DotNetApiInterface.Enums;
using Microsoft.Win32;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;
using WinGuiV4.DataStore;
using WinGuiV4.Windows;
using Settings = WinGuiV4.Properties.Settings;

namespace WinGuiV4.ViewModel
{
	/// <summary>
	/// Setters compare the new value with the stored one and raise PropertyChanged only on a real
	/// change, so a binding that writes back the same value causes no notification and none of the
	/// side effects that some setters trigger.
	/// </summary>
	public class SettingsViewModel : ViewModelBase
	{
		#region Default
		/// <summary>
		/// The constructor does not assign every command here; the rest are set through the public
		/// setters, which notify bindings when a command object is replaced.
		/// </summary>
		private ICommand _checkForUpdatesCommand;
		private ICommand _logoutCommand;
		private ICommand _closeSettingsCommand;
		private ICommand _changePasswordCommand;
		private ICommand _activatePasswordChangeCommand;
		private ICommand _goToZenlavoCommand;
		private ICommand _openEulaCommand;
		private ICommand _openPrivacyPolicyCommand;
		private ICommand _showTutorialCommand;
		private ICommand _AccountPortalCommand;
		private ICommand _sendLogsCommand;
		private ICommand _setDownloadLimitCommand;
		private ICommand _setUploadLimitCommand;
		private string _checkForUpdatesButtonText;
		private string _versionStatus;
		private bool _updateCheckingInProgress;
		private bool _hasNewUpdate;
		private ICommand _updateNowCommand;
		private ICommand _sendLogsNowCommand;
		private bool _updateInProgress;
		private bool _sendingLogs;
		private bool _passwordChangeMode;
		private string _sendLogsButtonText;

		public ICommand CheckForUpdatesCommand
		{
			get
			{
				return _checkForUpdatesCommand;
			}
			set { if (_checkForUpdatesCommand != value) { _checkForUpdatesCommand = value; NotifyPropertyChanged("CheckForUpdatesCommand"); } }
		}

		public ICommand LogoutCommand
		{
			get
			{
				return _logoutCommand;
			}
			set { if (_logoutCommand != value) { _logoutCommand = value; NotifyPropertyChanged("LogoutCommand"); } }
		}

		public ICommand CloseSettingsCommand
		{
			get
			{
				return _closeSettingsCommand;
			}
			set { if (_closeSettingsCommand != value) { _closeSettingsCommand = value; NotifyPropertyChanged("CloseSettingsCommand"); } }
		}

		public ICommand ChangePasswordCommand
		{
			get
			{
				return _changePasswordCommand;
			}
			set { if (_changePasswordCommand != value) { _changePasswordCommand = value; NotifyPropertyChanged("ChangePasswordCommand"); } }
		}

		public ICommand ActivatePasswordChangeCommand
		{
			get
			{
				return _activatePasswordChangeCommand;
			}
			set { if (_activatePasswordChangeCommand != value) { _activatePasswordChangeCommand = value; NotifyPropertyChanged("ActivatePasswordChangeCommand"); } }
		}

		public ICommand GoToZenlavoCommand
		{
			get
			{
				return _goToZenlavoCommand;
			}
			set { if (_goToZenlavoCommand != value) { _goToZenlavoCommand = value; NotifyPropertyChanged("GoToZenlavoCommand"); } }
		}

		public ICommand OpenEulaCommand
		{
			get
			{
				return _openEulaCommand;
			}
			set { if (_openEulaCommand != value) { _openEulaCommand = value; NotifyPropertyChanged("OpenEulaCommand"); } }
		}

		public ICommand OpenPrivacyPolicyCommand
		{
			get
			{
				return _openPrivacyPolicyCommand;
			}
			set { if (_openPrivacyPolicyCommand != value) { _openPrivacyPolicyCommand = value; NotifyPropertyChanged("OpenPrivacyPolicyCommand"); } }
		}

		public ICommand ShowTutorialCommand
		{
			get
			{
				return _showTutorialCommand;
			}
			set { if (_showTutorialCommand != value) { _showTutorialCommand = value; NotifyPropertyChanged("ShowTutorialCommand"); } }
		}

		public ICommand AccountPortalCommand
		{
			get
			{
				return _AccountPortalCommand;
			}
			set { if (_AccountPortalCommand != value) { _AccountPortalCommand = value; NotifyPropertyChanged("AccountPortalCommand"); } }
		}

		public ICommand SendLogsCommand
		{
			get
			{
				return _sendLogsCommand;
			}
			set { if (_sendLogsCommand != value) { _sendLogsCommand = value; NotifyPropertyChanged("SendLogsCommand"); } }
		}

		public ICommand SetDownloadLimitCommand
		{
			get
			{
				return _setDownloadLimitCommand;
			}
			set { if (_setDownloadLimitCommand != value) { _setDownloadLimitCommand = value; NotifyPropertyChanged("SetDownloadLimitCommand"); } }
		}

		public ICommand SetUploadLimitCommand
		{
			get
			{
				return _setUploadLimitCommand;
			}
			set { if (_setUploadLimitCommand != value) { _setUploadLimitCommand = value; NotifyPropertyChanged("SetUploadLimitCommand"); } }
		}

		/// <summary>
		/// Status text and progress flags shown in the window; CreateAndShowSettingsWindow and the
		/// initialize methods reset the texts to their starting wording.
		/// </summary>
		public string CheckForUpdatesButtonText
		{
			get
			{
				return _checkForUpdatesButtonText;
			}
			set { if (_checkForUpdatesButtonText != value) { _checkForUpdatesButtonText = value; NotifyPropertyChanged("CheckForUpdatesButtonText"); } }
		}

		public string VersionStatus
		{
			get
			{
				return _versionStatus;
			}
			set { if (_versionStatus != value) { _versionStatus = value; NotifyPropertyChanged("VersionStatus"); } }
		}

		public bool UpdateCheckingInProgress
		{
			get
			{
				return _updateCheckingInProgress;
			}
			set { if (_updateCheckingInProgress != value) { _updateCheckingInProgress = value; NotifyPropertyChanged("UpdateCheckingInProgress"); } }
		}

		public bool HasNewUpdate
		{
			get
			{
				return _hasNewUpdate;
			}
			set { if (_hasNewUpdate != value) { _hasNewUpdate = value; NotifyPropertyChanged("HasNewUpdate"); } }
		}

		public ICommand UpdateNowCommand
		{
			get
			{
				return _updateNowCommand;
			}
			set { if (_updateNowCommand != value) { _updateNowCommand = value; NotifyPropertyChanged("UpdateNowCommand"); } }
		}

		public ICommand SendLogsNowCommand
		{
			get
			{
				return _sendLogsNowCommand;
			}
			set { if (_sendLogsNowCommand != value) { _sendLogsNowCommand = value; NotifyPropertyChanged("SendLogsNowCommand"); } }
		}

		public bool UpdateInProgress
		{
			get
			{
				return _updateInProgress;
			}
			set { if (_updateInProgress != value) { _updateInProgress = value; NotifyPropertyChanged("UpdateInProgress"); } }
		}

		public bool SendingLogs
		{
			get
			{
				return _sendingLogs;
			}
			set { if (_sendingLogs != value) { _sendingLogs = value; NotifyPropertyChanged("SendingLogs"); } }
		}

		public bool PasswordChangeMode
		{
			get
			{
				return _passwordChangeMode;
			}
			set { if (_passwordChangeMode != value) { _passwordChangeMode = value; NotifyPropertyChanged("PasswordChangeMode"); } }
		}

		public string SendLogsButtonText
		{
			get
			{
				return _sendLogsButtonText;
			}
			set { if (_sendLogsButtonText != value) { _sendLogsButtonText = value; NotifyPropertyChanged("SendLogsButtonText"); } }
		}
		#endregion

		//HTTP proxy
		ProxyType _proxyType;
		/// <summary>
		/// Changing the type can switch authentication off, and it always marks the proxy settings
		/// as changed so the OK path re-applies them.
		/// </summary>
		public ProxyType ProxyType
		{
			get { return this._proxyType; }
			set
			{
				if (this._proxyType == value) return;
				this._proxyType = value;

				// AuthenticationDisabled is computed from ProxyType and has no setter, so it must
				// be announced here whenever the type changes.
				NotifyPropertyChanged("AuthenticationDisabled");
				NotifyPropertyChanged("ProxyType");

				// Writes the field, not the property, so no PropertyChanged is raised for
				// AuthenticationRequired and the user-name reset in that setter does not run.
				if(this.AuthenticationDisabled)
					this._authenticationRequired = false;

				this.ReportProxySettingsChange();
			}
		}

		bool _authenticationRequired;
		/// <summary>
		/// Turning authentication off empties ProxyUserName, whose setter also marks the proxy as
		/// changed.
		/// </summary>
		public bool AuthenticationRequired
		{
			get { return this._authenticationRequired; }
			set
			{
				if (this._authenticationRequired == value) return;
				this._authenticationRequired = value;
				NotifyPropertyChanged("AuthenticationRequired");

				if (!value)
				{
					this.ProxyUserName = "";
				}

				this.ReportProxySettingsChange();
			}
		}

		string _proxyUserName;
		public string ProxyUserName
		{
			get { return this._proxyUserName; }
			set
			{
				// The ordinal comparison treats null and "" as different, so assigning "" over a
				// null name counts as a change and sets the proxy-changed flag.
				if (string.Equals(this._proxyUserName, value, StringComparison.Ordinal)) return;
				this._proxyUserName = value;
				NotifyPropertyChanged("ProxyUserName");

				this.ReportProxySettingsChange();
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

				this.ReportProxySettingsChange();
			}
		}

		ushort _proxyPort;
		/// <summary>
		/// ProxyPort_string is announced alongside ProxyPort because the text box binds to the
		/// string form.
		/// </summary>
		public ushort ProxyPort
		{
			get { return this._proxyPort; }
			set
			{
				if (this._proxyPort == value) return;
				this._proxyPort = value;

				this.NotifyPropertyChanged("ProxyPort_string");
				this.NotifyPropertyChanged("ProxyPort");

				this.ReportProxySettingsChange();
			}
		}
		/// <summary>
		/// Shows port 0 as empty text. The setter parses the text; anything that is not a valid
		/// ushort becomes 0. For example, "8080" gives 8080, but "abc", "-1" or "70000" (above
		/// 65535) all fail TryParse and give 0, which then reads back as "".
		/// </summary>
		public string ProxyPort_string
		{
			get
			{
				return this.ProxyPort != 0 ? this.ProxyPort.ToString(CultureInfo.InvariantCulture) : "";
			}
			set
			{
				if (string.Equals(this.ProxyPort_string, value, StringComparison.Ordinal)) return;
				ushort newVal;
				this.ProxyPort = ushort.TryParse(value, out newVal) ? newVal : (ushort)0;

				// Needed when parsing yields the port already stored (for example "abc" while the
				// port is 0): ProxyPort's setter then returns early, and only this notification
				// makes the box reread and show "".
				this.NotifyPropertyChanged("ProxyPort_string");
			}
		}

		bool _noProxySelected;
		/// <summary>
		/// The three mode flags are not kept exclusive by their setters; UpdateSelectedProxyMode
		/// and SetProxyToViewModelFromFileConfig always assign all three together.
		/// </summary>
		public bool NoProxySelected
		{
			get 
			{
				return this._noProxySelected; 
			}
			set
			{
				if (this._noProxySelected == value) return;
				this._noProxySelected = value;
				NotifyPropertyChanged("NoProxySelected");
			}

		}

		bool _autodetectProxySelected;
		public bool AutodetectProxySelected
		{
			get 
			{
				return this._autodetectProxySelected;
			}
			set
			{
				if (this._autodetectProxySelected == value) return;
				this._autodetectProxySelected = value;
				NotifyPropertyChanged("AutodetectProxySelected");
			}

		}

		bool _manualProxySelected;
		public bool ManualProxySelected
		{
			get 
			{
				return this._manualProxySelected;
			}
			set
			{
				if (this._manualProxySelected == value) return;
				this._manualProxySelected = value;
				NotifyPropertyChanged("ManualProxySelected");
			}
		}

		/// <summary>
		/// Sets the flag that CloseSettingsCommand checks before calling SetProxy; each proxy field
		/// setter calls this when its value changes.
		/// </summary>
		internal void ReportProxySettingsChange()
		{
			this.proxySettingsChanged = true;
		}

		/// <summary>
		/// Cleared only after SetProxy has been called in the OK path.
		/// </summary>
		private void ReportProxySettingsChangeDone()
		{
			this.proxySettingsChanged = false;
		}

		bool _autodetectingProxy;
		public bool AutodetectingProxy
		{
			get
			{
				return this._autodetectingProxy;
			}
			set
			{
				if (this._autodetectingProxy == value) return;
				this._autodetectingProxy = value;
				NotifyPropertyChanged("AutodetectingProxy");
			}

		}

		/// <summary>
		/// True for Unknown, CustomHttp and HttpOnly; every other proxy type allows credentials.
		/// </summary>
		public bool AuthenticationDisabled
		{
			get
			{
				return this.ProxyType == ProxyType.Unknown ||
					this.ProxyType == ProxyType.CustomHttp ||
					this.ProxyType == ProxyType.HttpOnly;
			}
		}

		bool _noDownloadLimit;
		/// <summary>
		/// Each No…Limit flag and its …LimitSet partner are kept opposite by
		/// SetDownloadLimitCommand, SetUploadLimitCommand, ChangeBandwidth…Mode and
		/// SetBandwidthFromFileConfig.
		/// </summary>
		public bool NoDownloadLimit
		{
			get { return this._noDownloadLimit; }
			set
			{
				if (this._noDownloadLimit == value) return;
				this._noDownloadLimit = value;
				NotifyPropertyChanged("NoDownloadLimit");
			}
		}

		bool _downloadLimitSet;
		public bool DownloadLimitSet
		{
			get { return this._downloadLimitSet; }
			set
			{
				if (this._downloadLimitSet == value) return;
				this._downloadLimitSet = value;
				NotifyPropertyChanged("DownloadLimitSet");
			}
		}

		bool _noUploadLimit;
		public bool NoUploadLimit
		{
			get { return this._noUploadLimit; }
			set
			{
				if (this._noUploadLimit == value) return;
				this._noUploadLimit = value;
				NotifyPropertyChanged("NoUploadLimit");
			}
		}

		bool _uploadLimitSet;
		public bool UploadLimitSet
		{
			get { return this._uploadLimitSet; }
			set
			{
				if (this._uploadLimitSet == value) return;
				this._uploadLimitSet = value;
				NotifyPropertyChanged("UploadLimitSet");
			}
		}

		int _downloadLimit;
		/// <summary>
		/// The string form is notified too because the text box binds to DownloadLimit_string.
		/// </summary>
		public int DownloadLimit
		{
			get
			{
				return this._downloadLimit;
			}
			set
			{
				if (this._downloadLimit == value)
					return;
				this._downloadLimit = value;
				NotifyPropertyChanged("DownloadLimit_string");
				NotifyPropertyChanged("DownloadLimit");
			}
		}
		/// <summary>
		/// Zero or negative limits show as empty text. In the setter, text that fails int.TryParse
		/// becomes 0. A positive result switches limit mode on and marks bandwidth as changed:
		/// "500" gives DownloadLimit 500, NoDownloadLimit false and DownloadLimitSet true. Empty
		/// text gives 0 and changes neither mode nor the change flag.
		/// </summary>
		public string DownloadLimit_string
		{
			get
			{
				return this.DownloadLimit > 0 ? this.DownloadLimit.ToString(CultureInfo.InvariantCulture) : "";
			}
			set
			{
				if (string.Equals(this.DownloadLimit_string, value, StringComparison.Ordinal)) return;

				int newVal;
				this.DownloadLimit = int.TryParse(value, out newVal) ? newVal : 0;
				if (this.DownloadLimit > 0)
				{
					this.AnyBandwidthChanges = true;
					ChangeBandwidthDownloadMode(true);
				}

				// Re-announced because DownloadLimit's setter returns early when the parsed value
				// equals the stored one, for example "x" while the limit is already 0.
				NotifyPropertyChanged("DownloadLimit_string");
			}
		}

		int _uploadLimit;
		public int UploadLimit
		{
			get
			{
				return this._uploadLimit;
			}
			set
			{
				if (this._uploadLimit == value) return;
				this._uploadLimit = value;
				NotifyPropertyChanged("UploadLimit_string");
				NotifyPropertyChanged("UploadLimit");
			}
		}
		/// <summary>
		/// Same rules as DownloadLimit_string: non-positive limits show as "", text that fails to
		/// parse becomes 0, and a positive value turns upload limit mode on and marks bandwidth as
		/// changed.
		/// </summary>
		public string UploadLimit_string
		{
			get
			{
				return this.UploadLimit > 0 ? this.UploadLimit.ToString(CultureInfo.InvariantCulture) : "";
			}
			set
			{
				if (string.Equals(this.UploadLimit_string, value, StringComparison.Ordinal)) return;

				int newVal;
				this.UploadLimit = int.TryParse(value, out newVal) ? newVal : 0;
				if (this.UploadLimit > 0)
				{
					this.AnyBandwidthChanges = true;
					ChangeBandwidthUploadMode(true);
				}

				NotifyPropertyChanged("UploadLimit_string");
			}
		}


		bool _anyBandwidthChanges;
		/// <summary>
		/// Read by CloseSettingsCommand to decide whether SetBandwidthSettings runs on OK; set by
		/// every limit edit and mode change.
		/// </summary>
		public bool AnyBandwidthChanges
		{
			get { return this._anyBandwidthChanges; }
			set
			{
				if (this._anyBandwidthChanges == value) return;
				this._anyBandwidthChanges = value;
				NotifyPropertyChanged("AnyBandwidthChanges");
			}
		}

		bool _changingPassword;
		/// <summary>
		/// Also swaps the password button caption between its busy and idle wording.
		/// </summary>
		public bool ChangingPassword
		{
			get { return this._changingPassword; }
			set
			{
				if (this._changingPassword == value) return;
				this._changingPassword = value;

				this.NotifyPropertyChanged("ChangingPassword");
				this.PasswordChangeButtonText = value ? "Changing..." : "Change password";
			}
		}

		//Settings page password change 
		PasswordBoxStateColors _passwordStateColor;
		/// <summary>
		/// Colour and okay state for the new-password and confirm boxes;
		/// CreateAndShowSettingsWindow resets both colours to None and both okay values to null
		/// (neither passed nor failed) when it opens a fresh window.
		/// </summary>
		public PasswordBoxStateColors PasswordStateColor
		{
			get { return this._passwordStateColor; }
			set
			{
				if (this._passwordStateColor != value)
				{
					this._passwordStateColor = value;
					NotifyPropertyChanged("PasswordStateColor");
				}
			}
		}

		bool? _passwordStateOkay;
		public bool? PasswordStateOkay
		{
			get { return this._passwordStateOkay; }
			set
			{
				if (this._passwordStateOkay != value)
				{
					this._passwordStateOkay = value;
					NotifyPropertyChanged("PasswordStateOkay");
				}
			}
		}

		PasswordBoxStateColors _confirmPasswordStateColor;
		public PasswordBoxStateColors ConfirmPasswordStateColor
		{
			get { return this._confirmPasswordStateColor; }
			set
			{
				if (this._confirmPasswordStateColor != value)
				{
					this._confirmPasswordStateColor = value;
					NotifyPropertyChanged("ConfirmPasswordStateColor");
				}
			}
		}

		bool? _confirmPasswordStateOkay;
		public bool? ConfirmPasswordStateOkay
		{
			get { return this._confirmPasswordStateOkay; }
			set
			{
				if (this._confirmPasswordStateOkay != value)
				{
					this._confirmPasswordStateOkay = value;
					NotifyPropertyChanged("ConfirmPasswordStateOkay");
				}
			}
		}

		string _passwordChangeButtonText;
		public string PasswordChangeButtonText
		{
			get
			{
				return this._passwordChangeButtonText;
			}
			set
			{
				if (string.Equals(this._passwordChangeButtonText, value, StringComparison.Ordinal)) return;
				this._passwordChangeButtonText = value;
				NotifyPropertyChanged("PasswordChangeButtonText");
			}
		}

		bool _wrongOldPassword;
		public bool WrongOldPassword
		{
			get { return this._wrongOldPassword; }
			set
			{
				if (this._wrongOldPassword == value) return;
				this._wrongOldPassword = value;
				NotifyPropertyChanged("WrongOldPassword");
			}
		}

		/// <summary>
		/// guiData stays null until InitializeSettingsViewModel runs, so setters that forward to
		/// GuiData skip that step for the defaults assigned here.
		/// </summary>
		public SettingsViewModel()
		{
			//Defaults when creating direct
			this.AutologinEnabled = true;
			this.ShowNotifications = true;
			this.PasswordChangeButtonText = "Change password";
			this.NoProxySelected = true;
			this.AutodetectProxySelected = false;
			this.ManualProxySelected = false;
			this.ProxyType = ProxyType.None;
			this.DownloadLimit = this.UploadLimit = 0;
			this.NoDownloadLimit = this.NoUploadLimit = true;
			this.DownloadLimitSet = this.UploadLimitSet = false;
			this.AnyBandwidthChanges = false;

			this.guiData = null;

			// The parameter is compared case-insensitively with "ok_pressed". Any other parameter,
			// including null, only reloads the saved proxy into this object and leaves the window
			// open. On OK, the proxy is applied first, then bandwidth, then the window is closed
			// and the main window activated if it shows in the taskbar.
			CloseSettingsCommand = new DelegateCommand(param =>
			{
				if (param is string && (param as string).ToLower().Equals("ok_pressed"))
				{
					if (this.proxySettingsChanged)
					{
						// The password is read from the window's proxy password box, or passed as
						// null when no window is open; the user name comes from the field.
						if (AuthenticationRequired)
							App.Current.Global.SetProxy(new ProxyData(this.ProxyHost, this.ProxyPort, this.ProxyType, false, false), true, true, this._proxyUserName, this.settingsWindow != null ? ContextEnvironment.GetPasswordFromPasswordBox(this.settingsWindow.proxyWatermarkedPasswordBox) : null);
						else
							App.Current.Global.SetProxy(new ProxyData(this.ProxyHost, this.ProxyPort, this.ProxyType, false, false), false, false, null, null);

						ReportProxySettingsChangeDone();
					}
					if (this.AnyBandwidthChanges)
					{
						SetBandwidthSettings();
					}

					// Closing raises settingsWindow_Closed, which reloads proxy fields from saved
					// settings, so SetProxy must already have received the edited values before
					// this call.
					CloseWindow(); //Close first

					if (App.Current.MainWindow.ShowInTaskbar)
					{
						App.Current.MainWindow.Activate();
					}
				}
				else
				{
					// The window stays open in this branch.
					SetProxyToViewModelFromFileConfig(); //Discard opened proxy settings
				}
			});

			// These three commands ignore their parameter and open a fixed web page through
			// CommonUtils.NavigateToWebsite.
			OpenPrivacyPolicyCommand = new DelegateCommand(param => CommonUtils.NavigateToWebsite("https://zenlavo.example/privacy-policy"));
			OpenEulaCommand = new DelegateCommand(param => CommonUtils.NavigateToWebsite("https://zenlavo.example/legal/terms-of-use"));
			GoToZenlavoCommand = new DelegateCommand(param => CommonUtils.NavigateToWebsite("https://zenlavo.example/"));
			// A new AccountPortalViewModel is built on each execution, using the UserEmail current
			// at that moment.
			AccountPortalCommand = new DelegateCommand(param => new AccountPortalViewModel(App.Current.Global, this.UserEmail).OpenAccountPortal(AccountPortalSubpage.Main));

			// Each press builds a new ChangePasswordViewModel that shares this Dispatcher. On any
			// property change of that object, its ChangingPassword value is copied here, which
			// also updates the button text. Password change mode is left once its FinishedMode is
			// true. The command parameter is passed straight to its ChangePasswordCommand.
			ChangePasswordCommand = new DelegateCommand(param =>
			{
				var changer = new ChangePasswordViewModel(App.Current.Global, this.UserEmail) { Dispatcher = this.Dispatcher };
				changer.PropertyChanged += (sender, e) =>
				{
					this.ChangingPassword = changer.ChangingPassword;
					if (changer.FinishedMode)
						this.PasswordChangeMode = false;
				};
				changer.ChangePasswordCommand.Execute(param);
			});

			// The mode is switched on here, on the calling thread; Validator.PreValidatePassword
			// then runs on a separate task that is started and not awaited.
			ActivatePasswordChangeCommand = new DelegateCommand(param =>
			{
				var setStateDelegate = new Action(Validator.PreValidatePassword);
				this.PasswordChangeMode = true;
				new System.Threading.Tasks.Task(setStateDelegate).Start();
			});

			// Only int parameters are handled; for an int the ToString/TryParse round trip always
			// succeeds. A value equal to the current limit returns before the change flag is set.
			// A value of 0 or below means no limit: 0 sets NoDownloadLimit true and
			// DownloadLimitSet false, while 250 sets them to false and true.
			SetDownloadLimitCommand = new DelegateCommand(param =>
			{
				if (param is int)
				{
					int newVal;
					if (int.TryParse(param.ToString(), out newVal))
					{
						if (newVal == this.DownloadLimit)
							return;

						this.DownloadLimit = newVal;

						if (this.DownloadLimit <= 0)
						{
							this.NoDownloadLimit = true;
							this.DownloadLimitSet = false;
						}
						else
						{
							this.NoDownloadLimit = false;
							this.DownloadLimitSet = true;
						}
					}
					this.AnyBandwidthChanges = true;
				}
			});

			// Mirror of SetDownloadLimitCommand for uploads: non-int parameters and unchanged
			// values are ignored, and values of 0 or below select no limit.
			SetUploadLimitCommand = new DelegateCommand(param =>
			{
				if (param is int)
				{
					int newVal;
					if (int.TryParse(param.ToString(), out newVal))
					{
						if (newVal == this.UploadLimit)
							return;

						this.UploadLimit = newVal;
						if (this.UploadLimit <= 0)
						{
							this.NoUploadLimit = true;
							this.UploadLimitSet = false;
						}
						else
						{
							this.NoUploadLimit = false;
							this.UploadLimitSet = true;
						}
					}
					this.AnyBandwidthChanges = true;
				}
			});
		}

		/// <summary>
		/// Passes both mode flags with their values, so a zero limit still reaches Global alongside
		/// a false "set" flag.
		/// </summary>
		private void SetBandwidthSettings()
		{
			App.Current.Global.SetBandwidth(this.DownloadLimitSet, this.DownloadLimit, this.UploadLimitSet, this.UploadLimit);
		}

		/// <summary>
		/// Marks the proxy as changed and writes the mode name into Settings.Default.ProxyMode
		/// without calling Save here. It then sets the three radio flags. Autodetect starts a
		/// background accessibility check, and None clears the proxy fields. Manual only changes
		/// the flags and leaves the fields for the user to fill in.
		/// </summary>
		public void UpdateSelectedProxyMode(ProxyModes mode)
		{
			this.ReportProxySettingsChange();

			// Enum names from ToString are the same strings that SetProxyToViewModelFromFileConfig
			// matches in its switch.
			Settings.Default.ProxyMode = mode.ToString();

			switch (mode)
			{
				case ProxyModes.None:
					this.NoProxySelected = true;
					this.AutodetectProxySelected = false;
					this.ManualProxySelected = false;
					break;
				case ProxyModes.Autodetect:
					this.NoProxySelected = false;
					this.AutodetectProxySelected = true;
					this.ManualProxySelected = false;
					break;
				case ProxyModes.Manual:
					this.NoProxySelected = false;
					this.AutodetectProxySelected = false;
					this.ManualProxySelected = true;
					break;
			}

			if (mode == ProxyModes.Autodetect)
			{
				// Stays true until the detection callback runs on the settings window's
				// dispatcher.
				this.AutodetectingProxy = true;

				//Check host
				AsyncExtension.CallALongRunningProcess(() => App.Current.Global.ProxyDetector.CheckProxyAccessibility(),
					detectedProxy =>
					{ //Accessable proxy or none

						// If the window has been closed meanwhile, settingsWindow is null and the
						// detection result is dropped.
						if (this.settingsWindow != null && this.settingsWindow.Dispatcher != null)
						{
							this.settingsWindow.Dispatcher.BeginInvoke(new Action
								(async () =>
								{
									this.AutodetectingProxy = false;

									if (detectedProxy == null)
									{ //Autodetect found no proxy
										// No reachable proxy: the view model fields are emptied
										// and Global resets its saved proxy.
										this.ResetProxyOnViewModel();

										App.Current.Global.ResetSavedAndSetProxy();
									}
									else
									{ //Autodetect found proxy 
										// These setters mark the proxy as changed, so pressing OK
										// later also applies the detected host, port and type.
										this.ProxyHost = detectedProxy.Host;
										this.ProxyPort = detectedProxy.Port;
										this.ProxyType = detectedProxy.Type;

										if (detectedProxy.IsCustomPasswordProtected)
										{
											// A password-protected proxy prompts for credentials
											// in a modal dialog hosted by the main window.
											ProxyAuthViewModel proxyVM = new ProxyAuthViewModel();
											proxyVM.InitializeProxyAuthViewModel(detectedProxy.Host, detectedProxy.Port);

											ProxyAuthWindow authW = new ProxyAuthWindow { DataContext = proxyVM, HostWindow = App.Current.MainWindow as IDialogHostWindow };

											// Credentials are applied only when IsTrue holds for
											// the dialog result; otherwise the detected values
											// remain only in this view model.
											var authWinFinished = await authW.HostWindow.ShowModalDialogQuestionAsync(authW);
											if (authWinFinished.IsTrue())
											{
												App.Current.Global.SetProxy(detectedProxy, true, false, proxyVM.Username, proxyVM.Password);
											}
										}
									}
								}));
						}
					});
			}
			else if (mode == ProxyModes.None)
			{
				// Each cleared field goes through its setter, so the proxy-changed flag stays set.
				this.clearProxyDataFields();
			}
		}

		/// <summary>
		/// Setting AuthenticationRequired to false also empties ProxyUserName through that setter.
		/// </summary>
		private void clearProxyDataFields()
		{
			this.ProxyPort = 0;
			this.ProxyHost = "";
			this.AuthenticationRequired = false;
			this.ProxyType = ProxyType.None;
		}

		/// <summary>
		/// Static, so it can run when App.Current.Global is not yet available; it uses the given
		/// path instead of SelfAutoStartCmd. Failures of the quick-startup call are ignored. A
		/// missing Run key leaves nothing written. Registry errors go to the global log when one
		/// exists, and otherwise are appended to the log file with a timestamp.
		/// </summary>
		public static void SetAutoStart(string executingAssembly)
		{
			try
			{
				StartupEnabledSettings.QuickStartupSet("zenlavo", StartupSettingsWindowsEight.Modes.Enabled);
			}
			catch { }

			try
			{
				using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(RunRegKey, true))
				{
					// Quotes the path so spaces survive, then adds the tray switch: a path C:\A
					// B\x.exe becomes "C:\A B\x.exe" /tray including the quotes.
					var selfAutoStartCmd = "\"" + executingAssembly + "\" /tray";
					if (rk != null)
					{
						rk.SetValue(ZenlavoRegKey, selfAutoStartCmd);
					}
				}
			}
			catch (Exception ex)
			{
				if (App.Current != null && App.Current.Global != null)
				{
					App.Current.Global.Log(true, "Failed to set regkey.", ex, WinguiErrorCodes.SettingsError, LogSeverity.Error);
				}
				else
				{
					System.IO.File.AppendAllText(CommonUtils.CreatePathIfNeeded(ContextEnvironment.MyLogs), "[" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "]: " + "Failed to set regkey. " + ex + "\r\n");
				}
			}
		}

		/// <summary>
		/// Opens the Run key writable so a stored command containing the checked path segment can
		/// be rewritten to SelfAutoStartCmd before the comparison. Any exception while opening the
		/// key yields false.
		/// </summary>
		public bool AutoStart
		{
			get
			{
				try
				{
					using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(RunRegKey, true))
					{
						#region Update 11129
						if (rk != null)
						{
							string val = rk.GetValue(ZenlavoRegKey) as string;
							if (val != null && val.Contains("\\v0.5\\"))
							{
								try
								{
									rk.SetValue(ZenlavoRegKey, SelfAutoStartCmd);
								}
								catch (Exception exc)
								{
									App.Current.Global.Log(true, "Failed to set regkey.", exc, WinguiErrorCodes.SettingsError, LogSeverity.Error);
								}
							}
						}
						#endregion

						try
						{
							// Requires an exact ordinal match with SelfAutoStartCmd, so an entry
							// that points to a different executable location, or differs only in
							// case, reads as off.
							bool result = rk != null && (rk.GetValue(ZenlavoRegKey) as string) == SelfAutoStartCmd;
							if (result)
							{
								try
								{
									StartupEnabledSettings.QuickStartupSet("zenlavo", StartupSettingsWindowsEight.Modes.Enabled);
								}
								catch { }
							}
							return result;
						}
						catch (Exception exc)
						{
							App.Current.Global.Log(true, "Failed to get regkey.", exc, WinguiErrorCodes.SettingsError, LogSeverity.Error);
							return false;
						}
					}
				}
				catch (Exception)
				{
					return false;
				}
			}
			// The quick-startup call runs whatever the value is. True writes the Run value, and
			// false deletes it; passing false to DeleteValue means a missing value does not throw.
			set
			{
				try
				{
					StartupEnabledSettings.QuickStartupSet("zenlavo", StartupSettingsWindowsEight.Modes.Enabled);
				}
				catch { }

				using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(RunRegKey, true))
				{
					if (value)
					{
						try
						{
							if (rk != null)
							{
								rk.SetValue(ZenlavoRegKey, SelfAutoStartCmd);
							}
							return;
						}
						catch (Exception exc)
						{
							App.Current.Global.Log(true, "Failed to set regkey.", exc, WinguiErrorCodes.SettingsError, LogSeverity.Error);
							return;
						}
					}
                    if (rk != null)
                    {
                        try
                        {
                            rk.DeleteValue(ZenlavoRegKey, false);
                        }
                        catch (Exception exc)
                        {
                            App.Current.Global.Log(true, "Failed to delete regkey.", exc, WinguiErrorCodes.SettingsError, LogSeverity.Error);
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Value name and the per-user Run subkey that Windows reads at logon to start programs.
		/// </summary>
		public const string ZenlavoRegKey = "Zenlavo";
		public const string RunRegKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

		/// <summary>
		/// Null while no settings window is open; assigned in CreateAndShowSettingsWindow and
		/// cleared by settingsWindow_Closed and CloseWindow.
		/// </summary>
		private NewSettingsWindow settingsWindow;
		private GuiData guiData;
		private ZenlavoOsManager osManager;
		private bool proxySettingsChanged;

		bool _autologinEnabled;
		public bool AutologinEnabled
		{
			get { return this._autologinEnabled; }
			set
			{
				if (this._autologinEnabled == value) return;
				this._autologinEnabled = value;
				NotifyPropertyChanged("AutologinEnabled");
			}
		}

		/// <summary>
		/// Built from this assembly's location when the object is created; AutoStart compares the
		/// registry value against it exactly.
		/// </summary>
		protected string SelfAutoStartCmd = "\"" + Assembly.GetExecutingAssembly().Location + "\" /tray";

		bool folderIconEnabled = false;
		/// <summary>
		/// Forwards to GuiData only after InitializeSettingsViewModel has supplied it; that method
		/// writes the backing field directly, so the initial value is not forwarded back.
		/// </summary>
		public bool FolderIconEnabled
		{
			get { return this.folderIconEnabled; }
			set
			{
				if (this.folderIconEnabled == value) return;
				this.folderIconEnabled = value;
				NotifyPropertyChanged("FolderIconEnabled");

				if (this.guiData != null)
					this.guiData.EnableFolderIcons = value;
			}
		}

		bool sendAnonymousLogsEnabled = false;
		/// <summary>
		/// Disabling asks for confirmation first, and a declined prompt leaves the field unchanged.
		/// The stored setting is the inverse, DisableLogSending, and a failed Save is ignored.
		/// </summary>
		public bool SendAnonymousLogsEnabled
		{
			get { return this.sendAnonymousLogsEnabled; }
			set
			{
				if (this.sendAnonymousLogsEnabled == value) return;

				if (!value && !MessageBoxShows.ShowSomeQuestionMessageBox("If you disable sending logs, we will be unable to support you in case of specific problems. Are you sure you want to disable this feature?", "OK", "Cancel"))
					return;

				this.sendAnonymousLogsEnabled = value;
				NotifyPropertyChanged("SendAnonymousLogsEnabled");

				Properties.Settings.Default.DisableLogSending = !this.sendAnonymousLogsEnabled; //Not changing context environment
				try
				{
					Properties.Settings.Default.Save();
				}
				catch { }


				if (this.guiData != null)
					this.guiData.SendAnonymousLogsEnabled = value;
			}
		}

		bool disableUpdateNotifications = false;
		/// <summary>
		/// The setting is saved directly, not inverted; a failed Save is ignored and GuiData is
		/// updated when present.
		/// </summary>
		public bool DisableUpdateNotifications
		{
			get { return this.disableUpdateNotifications; }
			set
			{
				if (this.disableUpdateNotifications == value) return;
				this.disableUpdateNotifications = value;
				NotifyPropertyChanged("DisableUpdateNotifications");

				Properties.Settings.Default.DisableUpdateNotifications = this.disableUpdateNotifications; //Not changing context environment
				try
				{
					Properties.Settings.Default.Save();
				}
				catch { }

				if (this.guiData != null)
					this.guiData.DisableUpdateNotifications = value;
			}
		}

		bool enableFavorites = false;
		/// <summary>
		/// Writes to guiData and osManager without a null check, so InitializeSettingsViewModel
		/// must have supplied both before the first real change; true creates the favorites link
		/// and false deletes it.
		/// </summary>
		public bool EnableFavorites
		{
			get { return this.enableFavorites; }
			set
			{
				if (this.enableFavorites == value) return;
				this.enableFavorites = value;
				NotifyPropertyChanged("EnableFavorites");
				this.guiData.EnableFavorites = value;

				if (value)
				{
					this.osManager.CreateFavoritesLink(true);
				}
				else
				{
					this.osManager.DeleteFavoritesLink();
				}
			}
		}

		bool showNotifications = false;
		/// <summary>
		/// The constructor sets this to true while guiData is still null, so only the field changes
		/// at that point.
		/// </summary>
		public bool ShowNotifications
		{
			get { return this.showNotifications; }
			set
			{
				if (this.showNotifications == value) return;
				this.showNotifications = value;
				NotifyPropertyChanged("ShowNotifications");

				if (this.guiData != null)
					this.guiData.ShowNotifications = value;

			}
		}

		string _userName;
		public string UserName
		{
			get { return this._userName; }
			set
			{
				if (string.Equals(this._userName, value, StringComparison.Ordinal)) return;
				this._userName = value;
				NotifyPropertyChanged("UserName");
			}
		}

		string _userEmail;
		public string UserEmail
		{
			get { return this._userEmail; }
			set
			{
				if (string.Equals(this._userEmail, value, StringComparison.Ordinal)) return;
				this._userEmail = value;
				NotifyPropertyChanged("UserEmail");
			}
		}

		string _storageStatistics;
		public string StorageStatistics
		{
			get { return this._storageStatistics; }
			set
			{
				if (string.Equals(this._storageStatistics, value, StringComparison.Ordinal)) return;
				this._storageStatistics = value;
				NotifyPropertyChanged("StorageStatistics");
			}
		}

		/// <summary>
		/// UsedStorage and PercentUsedStorage are derived from this and MaximumBytes, so they are
		/// announced on every change of either.
		/// </summary>
		public long UsedBytes
		{
			get { return this._usedBytes; }
			set
			{
				if (this._usedBytes == value) return;
				this._usedBytes = value;
				NotifyPropertyChanged("UsedStorage");
				NotifyPropertyChanged("PercentUsedStorage");
				NotifyPropertyChanged("UsedBytes");
			}
		}

		public long MaximumBytes
		{
			get { return this._maximumBytes; }
			set
			{
				if (this._maximumBytes == value) return;
				this._maximumBytes = value;
				NotifyPropertyChanged("UsedStorage");
				NotifyPropertyChanged("PercentUsedStorage");
				NotifyPropertyChanged("MaximumBytes");
			}
		}

		/// <summary>
		/// Int64.MaxValue in either count, or a maximum of 0, is treated as not yet known and
		/// returns placeholder text instead of a percentage string.
		/// </summary>
		public string UsedStorage
		{
			get
			{
				if (this.UsedBytes == Int64.MaxValue || this.MaximumBytes == 0 || this.MaximumBytes == Int64.MaxValue)
					return "Updating storage usage...";

				return CommonUtils.GetPercentageTextFromBytes(this.UsedBytes, this.MaximumBytes);
			}
		}

		public int PercentUsedStorage
		{
			get
			{
				// The cast to int drops any fractional part of the percentage.
				return (int)CommonUtils.Percentage(this.UsedBytes, this.MaximumBytes);
			}
		}

		private long _usedBytes;
		private long _maximumBytes;

		/// <summary>
		/// Joins Major, Minor, Build and Core with dots, or returns "Unavailable" when Global has
		/// no version.
		/// </summary>
		public string CurrentVersion
		{
			get
			{
				if (App.Current.Global.Version == null)
					return "Unavailable";

				return App.Current.Global.Version.Major + "." + App.Current.Global.Version.Minor + "." + App.Current.Global.Version.Build + "." + App.Current.Global.Version.Core;
			}
		}

		/// <summary>
		/// Closes the window, clears the user identity and reloads the saved proxy.
		/// </summary>
		internal void CloseAndClearAll()
		{
			this.CloseWindow();

			this.UserName = "";
			this.UserEmail = "";

			this.SetProxyToViewModelFromFileConfig();
		}

		/// <summary>
		/// Runs Close synchronously on the window's own dispatcher, so it can be called from
		/// another thread. Errors from Close are ignored, and errors reaching the dispatcher are
		/// logged as fatal.
		/// </summary>
		private void CloseWindow()
		{
			try
			{
				if (this.settingsWindow != null)
				{
					this.settingsWindow.Dispatcher.Invoke(new Action(() =>
					{
						try
						{
							this.settingsWindow.Close();
							this.settingsWindow = null;
						}
						catch (Exception) { }
					}));
				}
			}
			catch (Exception ex)
			{
				App.Current.Global.Log(true, "Failed to close settings window properly!", ex, WinguiErrorCodes.SettingsError, LogSeverity.Fatal);
			}
		}

		/// <summary>
		/// Degraded mode is applied only when a new window was created; an existing window that was
		/// merely activated is left as it is.
		/// </summary>
		internal void ShowSettings_Degraded()
		{
			if (this.CreateAndShowSettingsWindow())
			{
				settingsWindow.SetToDegradedMode();
			}
		}

		/// <summary>
		/// The byte counts are stored before the window opens, so its bindings read the new values.
		/// The General tab is selected only on a freshly created window. The tutorial command is
		/// replaced on every call with the given callback.
		/// </summary>
		internal void ShowSettings(long usedBytes, long maxBytes, Action ShowTutorial)
		{
			this.UsedBytes = usedBytes;
			this.MaximumBytes = maxBytes;

			if (this.CreateAndShowSettingsWindow())
			{
				settingsWindow.GeneralTab.IsSelected = true;
			}

			// Goes through the EnableFavorites setter, so the favorites link is created or deleted
			// only when GuiData differs from the current field.
			this.EnableFavorites = guiData.EnableFavorites;

			//show tutorial command changes
			this.ShowTutorialCommand = new DelegateCommand(param => ShowTutorial());
		}

		/// <summary>
		/// Returns true only when a new window was shown. A missing window, or one not shown in the
		/// taskbar, gets a full reset of password state, proxy, bandwidth and status texts. An
		/// existing window is activated; if Activate returns false, a replacement is created with
		/// only the status texts reset, and proxy and bandwidth are not reloaded.
		/// </summary>
		private bool CreateAndShowSettingsWindow()
		{
			if (this.settingsWindow == null || !this.settingsWindow.ShowInTaskbar)
			{
				//First viewmodel updates

				this.PasswordChangeMode = false;
				this.PasswordStateColor = PasswordBoxStateColors.None; //Neutral
				this.ConfirmPasswordStateColor = PasswordBoxStateColors.None; //Neutral
				this.PasswordStateOkay = this.ConfirmPasswordStateOkay = null;

				this.SetProxyToViewModelFromFileConfig();
				this.SetBandwidthFromFileConfig();
				this.VersionStatus = "Not checked yet";
				this.CheckForUpdatesButtonText = "Check updates";
				this.SendLogsButtonText = "Send logs";

				//Then call view
				this.settingsWindow = new NewSettingsWindow();
				// The Closed handler is attached before ShowEx so a close during or right after
				// showing still clears settingsWindow.
				this.settingsWindow.Closed += new EventHandler(settingsWindow_Closed);
				settingsWindow.ShowEx(App.Current.MainWindow);

				return true;
			}
			else
			{
				try
				{
					bool result = settingsWindow.Activate();

					if (!result)
					{
						settingsWindow = new NewSettingsWindow();
						settingsWindow.Closed += new EventHandler(settingsWindow_Closed);
						settingsWindow.ShowEx(App.Current.MainWindow);

						this.VersionStatus = "Not checked yet";
						this.CheckForUpdatesButtonText = "Check updates";
						this.SendLogsButtonText = "Send logs";

						return true;
					}

				}
				catch (Exception ex)
				{
					App.Current.Global.Log(true, "Failed to activate or create settings window!", ex, WinguiErrorCodes.SettingsError, LogSeverity.Fatal);
				}
			}

			return false;
		}

		/// <summary>
		/// Any proxy edits not applied through OK are discarded here, and the field is cleared so
		/// the next ShowSettings creates a new window.
		/// </summary>
		private void settingsWindow_Closed(object sender, EventArgs e)
		{
			this.SetProxyToViewModelFromFileConfig(); //Discard opened proxy settings

			if (App.Current.MainWindow.ShowInTaskbar)
			{
				App.Current.MainWindow.Activate();
			}

			this.settingsWindow = null;
		}

		/// <summary>
		/// Folder icons, log sending, update notifications and favorites are copied into backing
		/// fields directly, so the confirmation dialog, settings save, GuiData write-back and
		/// favorites link in their setters do not fire. ShowNotifications goes through its setter
		/// and therefore writes the same value back to GuiData. When autologin is off, the stored
		/// login data is removed, and this happens only when data is not null.
		/// </summary>
		internal void InitializeSettingsViewModel(GuiData data, string userName, string userEmail, bool initialAutologinEnabled, bool initialAccountPortalRemember, ZenlavoOsManager osMgr)
		{
			this.AutologinEnabled = initialAutologinEnabled;
			this.osManager = osMgr;

			this.VersionStatus = "Not checked yet";
			this.SendLogsButtonText = "Send logs";
			this.CheckForUpdatesButtonText = "Check updates";

			this.UpdateCheckingInProgress = false;
			this.HasNewUpdate = false;

			this.UserName = userName;
			this.UserEmail = userEmail;
			if (data != null) //Just in case
			{
				this.guiData = data;

				this.folderIconEnabled = data.EnableFolderIcons;
				this.sendAnonymousLogsEnabled = data.SendAnonymousLogsEnabled;
				this.ShowNotifications = data.ShowNotifications;
				this.disableUpdateNotifications = data.DisableUpdateNotifications;
				this.enableFavorites = data.EnableFavorites;

				if (!this.AutologinEnabled)
					ContextEnvironment.RemoveLoginData();
			}
		}

		/// <summary>
		/// Resets status texts, password mode and detection state, and reloads the saved proxy
		/// without needing GuiData or the OS manager.
		/// </summary>
		internal void InitializeSettingsViewModel_Degraded()
		{
			this.VersionStatus = "Not checked yet";
			this.SendLogsButtonText = "Send logs";
			this.CheckForUpdatesButtonText = "Check updates";

			this.PasswordChangeMode = false;
			this.SetProxyToViewModelFromFileConfig();
			
			this.AutodetectingProxy = false;
			// Set after the reload, because the proxy setters called by the reload raise this flag
			// whenever a value differs.
			this.proxySettingsChanged = false;

			this.UpdateCheckingInProgress = false;
			this.HasNewUpdate = false;
		}

		/// <summary>
		/// Returns silently when Global or its ProxyDetector is missing. Assigning through the
		/// setters calls ReportProxySettingsChange whenever a value differs, so a reload can leave
		/// proxySettingsChanged set. The user name is read from the secure store only when
		/// authentication is required.
		/// </summary>
		private void SetProxyToViewModelFromFileConfig()
		{
			if (App.Current == null || App.Current.Global == null || App.Current.Global.ProxyDetector == null)
				return;

			ProxyData proxyData = App.Current.Global.ProxyDetector.GetProxyFromSavedSettings();

			if (proxyData == null)
			{ //No saved settings
				this.ResetProxyOnViewModel();
				return;
			}

			this.ProxyHost = proxyData.Host;
			this.ProxyPort = proxyData.Port;
			this.ProxyType = proxyData.Type;
			this.AuthenticationRequired = proxyData.IsCustomPasswordProtected;

			SecureStoreData secureData = ContextEnvironment.GetProxyCredentialsData();
			if (secureData != null && this.AuthenticationRequired)
			{
				this.ProxyUserName = secureData.UserEmail;
			}

			// Matches the enum names stored by UpdateSelectedProxyMode; any other stored text
			// leaves the three flags unchanged.
			switch (Settings.Default.ProxyMode)
			{
				case "None":
					this.NoProxySelected = true;
					this.AutodetectProxySelected = false;
					this.ManualProxySelected = false;
					break;
				case "Autodetect":
					this.NoProxySelected = false;
					this.AutodetectProxySelected = true;
					this.ManualProxySelected = false;
					break;
				case "Manual":
					this.NoProxySelected = false;
					this.AutodetectProxySelected = false;
					this.ManualProxySelected = true;
					break;
			}
		}

		/// <summary>
		/// Reads the saved maximum speeds, cast to int, and derives both mode flags from them; a
		/// saved 0 gives NoDownloadLimit true and DownloadLimitSet false. AnyBandwidthChanges is
		/// not touched.
		/// </summary>
		private void SetBandwidthFromFileConfig()
		{
			if (App.Current == null || App.Current.Global == null || App.Current.Global.ProxyDetector == null)
				return;

			this.DownloadLimit = (int)Settings.Default.MaxDownloadSpeed;
			this.UploadLimit = (int)Settings.Default.MaxUploadSpeed;

			this.DownloadLimitSet = this.DownloadLimit > 0;
			this.NoDownloadLimit = this.DownloadLimit <= 0;

			this.UploadLimitSet = this.UploadLimit > 0;
			this.NoUploadLimit = this.UploadLimit <= 0;
		}

		private void ResetProxyOnViewModel()
		{
			this.ProxyHost = "";
			this.ProxyPort = 0;
			this.ProxyType = ProxyType.None;
			this.AuthenticationRequired = false;
			// Written to the field, so no PropertyChanged is raised for ProxyUserName.
			_proxyUserName = "";
		}

		/// <summary>
		/// Turning the limit off also zeroes the value, and turning it on keeps the current value.
		/// For example, limitOn false with a limit of 300 gives NoDownloadLimit true, DownloadLimit
		/// 0 and DownloadLimitSet false. Either way the change flag is set.
		/// </summary>
		internal void ChangeBandwidthDownloadMode(bool limitOn)
		{
			this.NoDownloadLimit = !limitOn;
			if (this.NoDownloadLimit)
				this.DownloadLimit = 0;
			this.DownloadLimitSet = limitOn;
			this.AnyBandwidthChanges = true;
		}

		/// <summary>
		/// Mirror of ChangeBandwidthDownloadMode for uploads: off zeroes UploadLimit, on keeps it,
		/// and both mark bandwidth as changed.
		/// </summary>
		internal void ChangeBandwidthUploadMode(bool limitOn)
		{
			this.NoUploadLimit = !limitOn;
			if (this.NoUploadLimit)
				this.UploadLimit = 0;
			this.UploadLimitSet = limitOn;
			this.AnyBandwidthChanges = true;
		}
	}
}
