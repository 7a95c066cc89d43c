/*
 * Builds the header, body text, button labels and flags for an encrypted-link error or warning
 * dialog from an EncryptedErrorType and an error code. The two constructors that take parameters
 * both end in initialize. One reads the size limit and the business flag from the application's
 * global cloud info, and the other takes them from the caller. initialize picks the texts through
 * a nested switch and then creates the upgrade command. Each property setter raises change
 * notification only when the stored value actually changes. The parameterless constructor sets a
 * fixed big-file message with a literal size and skips initialize.
 */
using System;
using System.Windows.Input;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// In every path that sets them, IsError and IsWarning get opposite values, so exactly one of
    /// them is true. Only the UploadFailed type sets IsWarning.
    /// </summary>
    public class EncryptedErrorMessageViewModel : ViewModelBase
    {

        private bool isError;
        private bool isWarning;
        private string errorHeader;
        private string errorText;
        /// <summary>
        /// Backs the CloseText property, and its setter raises notification under the name
        /// "CloseText".
        /// </summary>
        private string cancelText;
        private string okText;
        /// <summary>
        /// Ends up true only in the branches that offer an upgrade, which are limit errors for a
        /// non-business subscription.
        /// </summary>
        private bool isUpgradableOkay;


        /// <summary>
        /// initialize always assigns this whether or not IsUpgradableOkay is true. The
        /// parameterless constructor leaves it null.
        /// </summary>
        private ICommand upgradeCommand;

        public bool IsError
        {
            get { return isError; }
            set
            {
                if (isError != value)
                {
                    isError = value;
                    NotifyPropertyChanged("IsError");
                }
            }
        }

        public bool IsWarning
        {
            get { return isWarning; }
            set
            {
                if (isWarning != value)
                {
                    isWarning = value;
                    NotifyPropertyChanged("IsWarning");
                }
            }
        }

        public string ErrorHeader
        {
            get { return errorHeader; }
            set
            {
                // The comparison is ordinal and null-aware: null to "" counts as a change and
                // raises notification, while setting an equal string raises nothing.
                if (!string.Equals(errorHeader, value, StringComparison.Ordinal))
                {
                    errorHeader = value;
                    NotifyPropertyChanged("ErrorHeader");
                }
            }
        }

        public string ErrorText
        {
            get { return errorText; }
            set
            {
                if (!string.Equals(errorText, value, StringComparison.Ordinal))
                {
                    errorText = value;
                    NotifyPropertyChanged("ErrorText");
                }
            }
        }

        public string CloseText
        {
            get { return cancelText; }
            set
            {
                if (!string.Equals(cancelText, value, StringComparison.Ordinal))
                {
                    cancelText = value;
                    NotifyPropertyChanged("CloseText");
                }
            }
        }

        public string OkText
        {
            get { return okText; }
            set
            {
                if (!string.Equals(okText, value, StringComparison.Ordinal))
                {
                    okText = value;
                    NotifyPropertyChanged("OkText");
                }
            }
        }

        public bool IsUpgradableOkay
        {
            get { return isUpgradableOkay; }
            set
            {
              if (isUpgradableOkay != value)
              {
                  isUpgradableOkay = value;
                  NotifyPropertyChanged("IsUpgradableOkay");
              }
            }
        }

        public ICommand UpgradeCommand
        {
            get { return upgradeCommand; }
            set
            {
                // Compares references, so assigning a new command instance always notifies, even
                // if it does the same thing.
                if (upgradeCommand != value)
                {
                    upgradeCommand = value;
                    NotifyPropertyChanged("UpgradeCommand");
                }
            }
        }

        /// <summary>
        /// Bypasses initialize, so IsUpgradableOkay stays false and UpgradeCommand stays null. The
        /// size in ErrorText is the literal " 100 MB", not the account's limit.
        /// </summary>
        [Obsolete("This method sohuld not be used, use parametered constructor instead.")]
        public EncryptedErrorMessageViewModel()
        {
            IsError = true;
            IsWarning = false;
            ErrorHeader = Resources.EncryptedLinkErrorMessage_BigFile;
            ErrorText = Resources.EncryptedLinkErrorMessage_BigFileDesc + " 100 MB";
            OkText = Resources.MessageBox_Close;
            CloseText = "";
        }

        public EncryptedErrorMessageViewModel(EncryptedErrorType type, GarrimexErrorCode error)
        {
            // Needs App.Current.Global.CloudInfo to be available at construction.
            // MaximumLiveLinkFileSize is formatted as MB for the size messages. The subscription
            // check decides whether limit errors offer an upgrade.
            initialize(type, CommonUtils.FormatBytes(App.Current.Global.CloudInfo.MaximumLiveLinkFileSize, "MB", true),
                App.Current.Global.CloudInfo.GetSubscription() == SubscriptionType.Business, error);
        }

        /// <summary>
        /// Lets the caller pass a pre-formatted size string and the business flag directly, without
        /// touching global state.
        /// </summary>
        public EncryptedErrorMessageViewModel(EncryptedErrorType type, string fileSizeLimit, bool isBusiness, GarrimexErrorCode error)
        {
            initialize(type, fileSizeLimit, isBusiness, error);
        }

        private void initialize(EncryptedErrorType type, string fileSizeLimit, bool isBusiness, GarrimexErrorCode error)
        {
            // Reset first so that only the non-business limit branches below can turn the upgrade
            // option on.
            IsUpgradableOkay = false;

            switch (type)
            {
                case EncryptedErrorType.FileSize:
                    IsError = true;
                    IsWarning = false;
                    ErrorHeader = Resources.EncryptedLinkErrorMessage_BigFile;
                    // The limit is appended after a space. For example, with fileSizeLimit "100
                    // MB" the text becomes the BigFileDesc resource followed by " 100 MB".
                    ErrorText = Resources.EncryptedLinkErrorMessage_BigFileDesc + " " + fileSizeLimit;
                    OkText = Resources.MessageBox_Close;
                    CloseText = "";
                    break;
                case EncryptedErrorType.MonthlyLimit:
                    IsError = true;
                    IsWarning = false;
                    ErrorHeader = Resources.EncryptedLinkErrorMessage_Limit;
                    ErrorText = Resources.EncryptedLinkErrorMessage_LimitDesc;
                    // Non-business users get Upgrade as the OK label with Close as a second
                    // button. Business users get only Close as the OK label, with an empty
                    // CloseText.
                    if (!isBusiness)
                    {
                        IsUpgradableOkay = true;
                        OkText = Resources.EncryptedLinkErrorMessage_LimitUpgrade;
                        CloseText = Resources.MessageBox_Close;
                    }
                    else
                    {
                        OkText = Resources.MessageBox_Close;
                        CloseText = "";
                    }
                    break;
                case EncryptedErrorType.PolicyConflict:
                    IsError = true;
                    IsWarning = false;
                    ErrorHeader = Resources.EncryptedLinkErrorMessage_Policy;
                    ErrorText = Resources.EncryptedLinkErrorMessage_PolicyDesc;
                    OkText = Resources.MessageBox_Close;
                    CloseText = "";
                    break;
                case EncryptedErrorType.UploadFailed:
                    IsError = false;
                    IsWarning = true;
                    ErrorHeader = Resources.EncryptedLinkErrorMessage_UploadFailed;
                    // This inner switch chooses only the body text. Both network-related codes
                    // share one message, and any other code falls back to the unknown-failure
                    // text.
                    switch (error)
                    {
                        case GarrimexErrorCode.Client_SNA:
                        case GarrimexErrorCode.NoInternetConnection:
                            ErrorText = Resources.EncryptedLinkErrorMessage_UploadFailedNet;
                            break;
                        case GarrimexErrorCode.FileTooBig:
                            ErrorText = Resources.EncryptedLinkErrorMessage_UploadFailedBig;
                            break;
                        case GarrimexErrorCode.OpenedForWrite:
                            ErrorText = Resources.EncryptedLinkErrorMessage_UploadFailedOpen;
                            break;
                        default:
                            ErrorText = Resources.EncryptedLinkErrorMessage_UploadFailedUnknown;
                            break;
                    }
                    // Upload failures are offered a retry, with Close as the second button.
                    OkText = Resources.MessageBox_TryAgain;
                    CloseText = Resources.MessageBox_Close;
                    break;
                case EncryptedErrorType.EarlyCheckError:
                    IsError = true;
                    IsWarning = false;
                    ErrorHeader = Resources.EncryptedLinkErrorMessage_EarlyCheck_Header;
                    // This header stays for codes that set only ErrorText, such as
                    // InvalidAccessType and NotFound. Most other codes overwrite it.
                    switch (error)
                    {
                        case GarrimexErrorCode.InvalidAccessType:
                            ErrorText = Resources.EncryptedLinkErrorMessage_EarlyCheck_NoPermission;
                            OkText = Resources.MessageBox_Close;
                            CloseText = "";
                            break;
                        case GarrimexErrorCode.FileTooBig:
                            ErrorHeader = Resources.EncryptedLinkErrorMessage_EarlyCheck_TooBig;
                            ErrorText = Resources.EncryptedLinkErrorMessage_EarlyCheck_TooBigDesc + " " + fileSizeLimit;
                            OkText = Resources.MessageBox_Close;
                            CloseText = "";                            
                            break;
                        // Handled the same way as FileTooBig, with the same header and the same
                        // size text built from fileSizeLimit.
                        case GarrimexErrorCode.LiveLinkFileTooBig:
                            ErrorHeader = Resources.EncryptedLinkErrorMessage_EarlyCheck_TooBig;
                            ErrorText = Resources.EncryptedLinkErrorMessage_EarlyCheck_TooBigDesc + " " + fileSizeLimit;
                            OkText = Resources.MessageBox_Close;
                            CloseText = "";
                            break;
                        // Connection and timeout codes get a retry button, unlike the other
                        // early-check codes, which show only Close.
                        case GarrimexErrorCode.NoInternetConnection:
                        case GarrimexErrorCode.Client_SNA:
                        case GarrimexErrorCode.TimeoutExceeded:
                            ErrorHeader = Resources.EncryptedLinkErrorMessage_EarlyCheck_Unknown;
                            ErrorText = Resources.EncryptedLinkErrorMessage_EarlyCheck_UnknownDesc;
                            OkText = Resources.MessageBox_TryAgain;
                            CloseText = Resources.MessageBox_Close;
                            break;
                        // Reuses the same Limit header and text as the MonthlyLimit type, and
                        // offers the upgrade under the same non-business rule.
                        case GarrimexErrorCode.TransferLimit:
                            IsError = true;
                            IsWarning = false;
                            ErrorHeader = Resources.EncryptedLinkErrorMessage_Limit;
                            ErrorText = Resources.EncryptedLinkErrorMessage_LimitDesc;
                            if (!isBusiness)
                            {
                                IsUpgradableOkay = true;
                                OkText = Resources.EncryptedLinkErrorMessage_LimitUpgrade;
                                CloseText = Resources.MessageBox_Close;
                            }
                            else
                            {
                                OkText = Resources.MessageBox_Close;      
                            }
                            break;
                        // Uses the early-check monthly-limit texts, which differ from the Limit
                        // resources used by the MonthlyLimit type.
                        case GarrimexErrorCode.LiveLinkMonthlyLimit:
                            IsError = true;
                            IsWarning = false;
                            ErrorHeader = Resources.EncryptedLinkErrorMessage_EarlyCheck_MonthlyLimit;
                            ErrorText = Resources.EncryptedLinkErrorMessage_EarlyCheck_MonthlyLimitDesc;
                            if (!isBusiness)
                            {
                                IsUpgradableOkay = true;
                                OkText = Resources.EncryptedLinkErrorMessage_LimitUpgrade;
                                CloseText = Resources.MessageBox_Close;
                            }
                            else
                            {
                                OkText = Resources.MessageBox_Close;
                                CloseText = "";
                            }
                            break;
                        case GarrimexErrorCode.NotFound:
                            ErrorText = Resources.EncryptedLinkErrorMessage_EarlyCheck_Nonexistent;
                            OkText = Resources.MessageBox_Close;
                            CloseText = "";          
                            break;
                        case GarrimexErrorCode.Expire:
                            ErrorHeader = Resources.EncryptedLinkErrorMessage_EarlyCheck_Expire;
                            ErrorText = Resources.EncryptedLinkErrorMessage_EarlyCheck_ExpireDesc;
                            OkText = Resources.MessageBox_Close;
                            CloseText = "";          
                            break;
                        case GarrimexErrorCode.Policy:
                            ErrorHeader = Resources.EncryptedLinkErrorMessage_Policy;
                            ErrorText = Resources.EncryptedLinkErrorMessage_PolicyDesc;
                            OkText = Resources.MessageBox_Close;
                            CloseText = "";
                            break;
                        case GarrimexErrorCode.DownloadLimit:
                            ErrorHeader = Resources.EncryptedLinkErrorMessage_EarlyCheck_DownloadLimit;
                            ErrorText = Resources.EncryptedLinkErrorMessage_EarlyCheck_DownloadLimitDesc;
                            OkText = Resources.MessageBox_Close;
                            CloseText = "";
                            break;
                        // Any early-check code not listed above gets the generic unknown header
                        // and text, with only a Close button.
                        default:
                            ErrorHeader = Resources.EncryptedLinkErrorMessage_EarlyCheck_UltraUnknown;
                            ErrorText = Resources.EncryptedLinkErrorMessage_EarlyCheck_UltraUnknownDesc;
                            OkText = Resources.MessageBox_Close;
                            CloseText = "";
                            break;
                    }
                    break;
                default:
                    // Reached for values outside the defined cases, for example an integer cast to
                    // EncryptedErrorType. The throw happens before UpgradeCommand is assigned.
                    throw new ArgumentOutOfRangeException("type", "Unknown EncryptedErrorType!");
            }

            // Created after the switch, for every type. The command ignores its argument and
            // always navigates with the SharedFileLimit upgrade metric, whatever error triggered
            // the dialog.
            UpgradeCommand = new DelegateCommand(
                (arg) => CommonUtils.NavigateToUpgradeSite(App.Current.Global, UpgradeMetricsType.UpgradeMetrics_SharedFileLimit));
        }
    }
}
