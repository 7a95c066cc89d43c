using WinGuiV4.Utilities;
using System;
using System.Security;
using System.Windows.Input;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Creating (or, with IsEditMode, changing) a live link of a file, folder or tresor: password, expiration and download limit,
    /// and the progress of the upload and of the link's creation.
    /// </summary>
    public class CreateLiveLinksViewModel : ViewModelBase, IShareChildViewModel
    {
        public ShareViewModel HostVM { get; set; }

        public ICommand CreateCommand { get; set; }

        public ICommand EditCommand { get; set; }

        public ICommand GoToShareEmailsCommand { get; set; }

        private bool isEditMode;
        public bool IsEditMode
        {
            get { return this.isEditMode; }
            set { if (this.isEditMode != value) { this.isEditMode = value; NotifyPropertyChanged("IsEditMode"); } }
        }

        private string tresorName;
        public string TresorName
        {
            get { return this.tresorName; }
            set { if (!string.Equals(this.tresorName, value, StringComparison.Ordinal)) { this.tresorName = value; NotifyPropertyChanged("TresorName"); } }
        }

        private string relPath;
        public string RelPath
        {
            get { return this.relPath; }
            set { if (!string.Equals(this.relPath, value, StringComparison.Ordinal)) { this.relPath = value; NotifyPropertyChanged("RelPath"); } }
        }

        private string fullPathIfLocalFile;
        public string FullPathIfLocalFile
        {
            get { return this.fullPathIfLocalFile; }
            set { if (!string.Equals(this.fullPathIfLocalFile, value, StringComparison.Ordinal)) { this.fullPathIfLocalFile = value; NotifyPropertyChanged("FullPathIfLocalFile"); } }
        }

        private bool isTresor;
        public bool IsTresor
        {
            get { return this.isTresor; }
            set { if (this.isTresor != value) { this.isTresor = value; NotifyPropertyChanged("IsTresor"); } }
        }

        private bool isDirectory;
        public bool IsDirectory
        {
            get { return this.isDirectory; }
            set { if (this.isDirectory != value) { this.isDirectory = value; NotifyPropertyChanged("IsDirectory"); } }
        }

        private bool isEncryptedLinksTresorMode;
        public bool IsEncryptedLinksTresorMode
        {
            get { return this.isEncryptedLinksTresorMode; }
            set { if (this.isEncryptedLinksTresorMode != value) { this.isEncryptedLinksTresorMode = value; NotifyPropertyChanged("IsEncryptedLinksTresorMode"); } }
        }

        private string preparedLinkUrl;
        public string PreparedLinkUrl
        {
            get { return this.preparedLinkUrl; }
            set { if (!string.Equals(this.preparedLinkUrl, value, StringComparison.Ordinal)) { this.preparedLinkUrl = value; NotifyPropertyChanged("PreparedLinkUrl"); } }
        }

        private IRuntimeId idIfModified;
        /// <summary>The link that is changed: the one given, else the tresor's link shown on the share dialog's first page.</summary>
        public IRuntimeId IdIfModified
        {
            get { return this.idIfModified ?? HostVM?.ShareMainVM?.LinkId; }
            set { if (!ReferenceEquals(this.idIfModified, value)) { this.idIfModified = value; NotifyPropertyChanged("IdIfModified"); } }
        }

        private bool isPasswordForLink;
        public bool IsPasswordForLink
        {
            get { return this.isPasswordForLink; }
            set { if (this.isPasswordForLink != value) { this.isPasswordForLink = value; NotifyPropertyChanged("IsPasswordForLink"); } }
        }

        private bool isPasswordForLinkInvalidated;
        public bool IsPasswordForLinkInvalidated
        {
            get { return this.isPasswordForLinkInvalidated; }
            set { if (this.isPasswordForLinkInvalidated != value) { this.isPasswordForLinkInvalidated = value; NotifyPropertyChanged("IsPasswordForLinkInvalidated"); } }
        }

        private bool passwordSetAndModification;
        public bool PasswordSetAndModification
        {
            get { return this.passwordSetAndModification; }
            set { if (this.passwordSetAndModification != value) { this.passwordSetAndModification = value; NotifyPropertyChanged("PasswordSetAndModification"); } }
        }

        private SecureString password = new SecureString();
        public SecureString Password
        {
            get { return this.password; }
            set { if (!ReferenceEquals(this.password, value)) { this.password = value; NotifyPropertyChanged("Password"); } }
        }

        private bool isExpirationDateSet;
        public bool IsExpirationDateSet
        {
            get { return this.isExpirationDateSet; }
            set { if (this.isExpirationDateSet != value) { this.isExpirationDateSet = value; NotifyPropertyChanged("IsExpirationDateSet"); } }
        }

        private string expireDays = "30";
        public string ExpireDays
        {
            get { return this.expireDays; }
            set { if (!string.Equals(this.expireDays, value, StringComparison.Ordinal)) { this.expireDays = value; NotifyPropertyChanged("ExpireDays"); } }
        }

        private bool isDownloadCountSettingEnabled;
        public bool IsDownloadCountSettingEnabled
        {
            get { return this.isDownloadCountSettingEnabled; }
            set { if (this.isDownloadCountSettingEnabled != value) { this.isDownloadCountSettingEnabled = value; NotifyPropertyChanged("IsDownloadCountSettingEnabled"); } }
        }

        private string downloadCount = "";
        public string DownloadCount
        {
            get { return this.downloadCount; }
            set { if (!string.Equals(this.downloadCount, value, StringComparison.Ordinal)) { this.downloadCount = value; NotifyPropertyChanged("DownloadCount"); } }
        }

        private ulong fileSizeInBytes;
        public ulong FileSizeInBytes
        {
            get { return this.fileSizeInBytes; }
            set { if (this.fileSizeInBytes != value) { this.fileSizeInBytes = value; NotifyPropertyChanged("FileSizeInBytes"); } }
        }

        private int fileUploadProgress;
        public int FileUploadProgress
        {
            get { return this.fileUploadProgress; }
            set { if (this.fileUploadProgress != value) { this.fileUploadProgress = value; NotifyPropertyChanged("FileUploadProgress"); } }
        }

        private bool isUploading;
        public bool IsUploading
        {
            get { return this.isUploading; }
            set { if (this.isUploading != value) { this.isUploading = value; NotifyPropertyChanged("IsUploading"); } }
        }

        private bool isInitializing;
        public bool IsInitializing
        {
            get { return this.isInitializing; }
            set { if (this.isInitializing != value) { this.isInitializing = value; NotifyPropertyChanged("IsInitializing"); } }
        }

        private bool isCreating;
        public bool IsCreating
        {
            get { return this.isCreating; }
            set { if (this.isCreating != value) { this.isCreating = value; NotifyPropertyChanged("IsCreating"); } }
        }

        private bool isCreated;
        public bool IsCreated
        {
            get { return this.isCreated; }
            set { if (this.isCreated != value) { this.isCreated = value; NotifyPropertyChanged("IsCreated"); } }
        }

        private bool isModifying;
        public bool IsModifying
        {
            get { return this.isModifying; }
            set { if (this.isModifying != value) { this.isModifying = value; NotifyPropertyChanged("IsModifying"); } }
        }


        /// <summary>A download limit is set (switched on and a number above zero).</summary>
        public bool HasDownloadCount { get { return IsDownloadCountSettingEnabled && GetDownloadCount() > 0; } }

        public int GetExpireDays()
        {
            int days;
            return int.TryParse(ExpireDays, out days) && days > 0 ? days : 0;
        }

        public int GetDownloadCount()
        {
            int count;
            return int.TryParse(DownloadCount, out count) && count > 0 ? count : 0;
        }

        /// <summary>The error of an early check that the encrypted-link error page explains on its own.</summary>
        public bool IsKnownPreError(GarrimexErrorCode code)
        {
            switch (code)
            {
                case GarrimexErrorCode.InvalidAccessType:
                case GarrimexErrorCode.FileTooBig:
                case GarrimexErrorCode.LiveLinkFileTooBig:
                case GarrimexErrorCode.NoInternetConnection:
                case GarrimexErrorCode.Client_SNA:
                case GarrimexErrorCode.TimeoutExceeded:
                case GarrimexErrorCode.TransferLimit:
                case GarrimexErrorCode.LiveLinkMonthlyLimit:
                case GarrimexErrorCode.NotFound:
                case GarrimexErrorCode.Expire:
                case GarrimexErrorCode.Policy:
                case GarrimexErrorCode.DownloadLimit:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Fills the page from the link that is edited; a set password shows as the placeholder of CreateLiveLinksWindow.</summary>
        internal void LoadFromLink(IRuntimeId linkId, ALiveLinkData data)
        {
            IdIfModified = linkId;
            PreparedLinkUrl = data.Url.ToStringFromSecureString();
            RelPath = data.RelPath;
            IsPasswordForLink = data.IsPasswordProtected;
            PasswordSetAndModification = data.IsPasswordProtected;
            Password = data.IsPasswordProtected ? WinGuiV4.Windows.CreateLiveLinksWindow.FakePasswordSecureString.Copy() : new SecureString();
            IsExpirationDateSet = data.HasExpirationDate;
            if (data.HasExpirationDate)
            {
                ExpireDays = Math.Max(1, (int)Math.Ceiling((data.ExpirationDate.ToUniversalTime() - DateTime.UtcNow).TotalDays)).ToString();
            }
            IsDownloadCountSettingEnabled = data.UsageLimit > 0;
            DownloadCount = data.UsageLimit > 0 ? data.UsageLimit.ToString() : "";
        }
    }
}
