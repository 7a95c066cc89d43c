using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A tresor of the list that the user is a member of: its sync state, its errors and its tresor link.
    /// </summary>
    public class TresorViewModel : CommonTresorViewModel
    {
        public TresorViewModel(string name, TresorsViewModel host, IRuntimeId id, bool isSyncOn, bool canSync, bool canSharePublic)
            : base(name, host, id)
        {
            this.isSyncOn = isSyncOn;
            this.syncPolicyBlocksSync = !canSync;
            CanSharePublic = canSharePublic;
            SyncErrorFiles = new ObservableCollection<TresorSyncErrorViewModel>();
        }

        public bool CanSharePublic { get; set; }

        public ObservableCollection<TresorSyncErrorViewModel> SyncErrorFiles { get; private set; }

        private bool isSyncOn;
        public bool IsSyncOn
        {
            get { return isSyncOn; }
            set
            {
                if (Equals(isSyncOn, value))
                    return;
                isSyncOn = value;
                NotifyPropertyChanged("IsSyncOn");
                NotifyPropertyChanged("AnyTrueSyncHappening");
            }
        }

        private bool isSyncEnabled;
        public bool IsSyncEnabled
        {
            get { return isSyncEnabled; }
            set
            {
                if (Equals(isSyncEnabled, value))
                    return;
                isSyncEnabled = value;
                NotifyPropertyChanged("IsSyncEnabled");
            }
        }

        private bool turningSyncOnOff;
        public bool TurningSyncOnOff
        {
            get { return turningSyncOnOff; }
            set
            {
                if (Equals(turningSyncOnOff, value))
                    return;
                turningSyncOnOff = value;
                NotifyPropertyChanged("TurningSyncOnOff");
            }
        }

        private bool syncPolicyBlocksSync;
        public bool SyncPolicyBlocksSync
        {
            get { return syncPolicyBlocksSync; }
            set
            {
                if (Equals(syncPolicyBlocksSync, value))
                    return;
                syncPolicyBlocksSync = value;
                NotifyPropertyChanged("SyncPolicyBlocksSync");
            }
        }

        private bool isRmsEnabled;
        public bool IsRmsEnabled
        {
            get { return isRmsEnabled; }
            set
            {
                if (Equals(isRmsEnabled, value))
                    return;
                isRmsEnabled = value;
                NotifyPropertyChanged("IsRmsEnabled");
            }
        }

        private bool isRmsEnabledButBroken;
        public bool IsRmsEnabledButBroken
        {
            get { return isRmsEnabledButBroken; }
            set
            {
                if (Equals(isRmsEnabledButBroken, value))
                    return;
                isRmsEnabledButBroken = value;
                NotifyPropertyChanged("IsRmsEnabledButBroken");
            }
        }

        private bool isRmsEnabledButSettingPermission;
        public bool IsRmsEnabledButSettingPermission
        {
            get { return isRmsEnabledButSettingPermission; }
            set
            {
                if (Equals(isRmsEnabledButSettingPermission, value))
                    return;
                isRmsEnabledButSettingPermission = value;
                NotifyPropertyChanged("IsRmsEnabledButSettingPermission");
            }
        }

        private bool settingPermissionInTime;
        public bool SettingPermissionInTime
        {
            get { return settingPermissionInTime; }
            set
            {
                if (Equals(settingPermissionInTime, value))
                    return;
                settingPermissionInTime = value;
                IsRmsEnabledButSettingPermission = value; // the DRM tresor's permissions are being set: what the cloud browser is opened with
                NotifyPropertyChanged("SettingPermissionInTime");
            }
        }

        private bool isSelectivelySynced;
        public bool IsSelectivelySynced
        {
            get { return isSelectivelySynced; }
            set
            {
                if (Equals(isSelectivelySynced, value))
                    return;
                isSelectivelySynced = value;
                NotifyPropertyChanged("IsSelectivelySynced");
            }
        }

        private bool isLoaded;
        public bool IsLoaded
        {
            get { return isLoaded; }
            set
            {
                if (Equals(isLoaded, value))
                    return;
                isLoaded = value;
                NotifyPropertyChanged("IsLoaded");
            }
        }

        private bool _enabled;
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (Equals(_enabled, value))
                    return;
                _enabled = value;
                NotifyPropertyChanged("Enabled");
            }
        }

        private bool isPinned;
        public bool IsPinned
        {
            get { return isPinned; }
            set
            {
                if (Equals(isPinned, value))
                    return;
                isPinned = value;
                NotifyPropertyChanged("IsPinned");
            }
        }

        private bool isNewTresor = true;
        public bool IsNewTresor
        {
            get { return isNewTresor; }
            set
            {
                if (Equals(isNewTresor, value))
                    return;
                isNewTresor = value;
                NotifyPropertyChanged("IsNewTresor");
            }
        }

        private bool isNetworkDriveTresor;
        public bool IsNetworkDriveTresor
        {
            get { return isNetworkDriveTresor; }
            set
            {
                if (Equals(isNetworkDriveTresor, value))
                    return;
                isNetworkDriveTresor = value;
                NotifyPropertyChanged("IsNetworkDriveTresor");
            }
        }

        private string _path;
        public string Path
        {
            get { return _path; }
            set
            {
                if (Equals(_path, value))
                    return;
                _path = value;
                NotifyPropertyChanged("Path");
            }
        }

        private TresorPermissionType permission;
        public TresorPermissionType Permission
        {
            get { return permission; }
            set
            {
                if (Equals(permission, value))
                    return;
                permission = value;
                NotifyPropertyChanged("Permission");
                NotifyPropertyChanged("YourTresor");
            }
        }

        /// <summary>The user owns the tresor.</summary>
        public bool YourTresor
        {
            get { return Permission == TresorPermissionType.Owner; }
        }

        private List<string> highlights;
        public List<string> Highlights
        {
            get { return highlights; }
            set
            {
                if (Equals(highlights, value))
                    return;
                highlights = value;
                NotifyPropertyChanged("Highlights");
            }
        }

        private bool inWarning;
        public bool InWarning
        {
            get { return inWarning; }
            set
            {
                if (Equals(inWarning, value))
                    return;
                inWarning = value;
                NotifyPropertyChanged("InWarning");
            }
        }

        private SyncStatus tresorSyncStatus = SyncStatus.Idle;
        public SyncStatus TresorSyncStatus
        {
            get { return tresorSyncStatus; }
            set
            {
                if (Equals(tresorSyncStatus, value))
                    return;
                tresorSyncStatus = value;
                NotifyPropertyChanged("TresorSyncStatus");
                NotifyPropertyChanged("AnyTrueSyncHappening");
            }
        }

        private DateTime lastNetworkSyncTime;
        public DateTime LastNetworkSyncTime
        {
            get { return lastNetworkSyncTime; }
            set
            {
                if (Equals(lastNetworkSyncTime, value))
                    return;
                lastNetworkSyncTime = value;
                NotifyPropertyChanged("LastNetworkSyncTime");
            }
        }

        private long resolvingChangedEntries;
        public long ResolvingChangedEntries
        {
            get { return resolvingChangedEntries; }
            set
            {
                if (Equals(resolvingChangedEntries, value))
                    return;
                resolvingChangedEntries = value;
                NotifyPropertyChanged("ResolvingChangedEntries");
            }
        }

        private long downloadingAndDecryptingEntries;
        public long DownloadingAndDecryptingEntries
        {
            get { return downloadingAndDecryptingEntries; }
            set
            {
                if (Equals(downloadingAndDecryptingEntries, value))
                    return;
                downloadingAndDecryptingEntries = value;
                NotifyPropertyChanged("DownloadingAndDecryptingEntries");
                NotifyPropertyChanged("AnyTrueSyncHappening");
            }
        }

        private long indexingEntries;
        public long IndexingEntries
        {
            get { return indexingEntries; }
            set
            {
                if (Equals(indexingEntries, value))
                    return;
                indexingEntries = value;
                NotifyPropertyChanged("IndexingEntries");
            }
        }

        private long uploadingAndEncryptingEntries;
        public long UploadingAndEncryptingEntries
        {
            get { return uploadingAndEncryptingEntries; }
            set
            {
                if (Equals(uploadingAndEncryptingEntries, value))
                    return;
                uploadingAndEncryptingEntries = value;
                NotifyPropertyChanged("UploadingAndEncryptingEntries");
                NotifyPropertyChanged("AnyTrueSyncHappening");
            }
        }

        private bool adhocSyncHappening;
        public bool AdhocSyncHappening
        {
            get { return adhocSyncHappening; }
            set
            {
                if (Equals(adhocSyncHappening, value))
                    return;
                adhocSyncHappening = value;
                NotifyPropertyChanged("AdhocSyncHappening");
            }
        }

        private bool adhocSyncUpHappening;
        public bool AdhocSyncUpHappening
        {
            get { return adhocSyncUpHappening; }
            set
            {
                if (Equals(adhocSyncUpHappening, value))
                    return;
                adhocSyncUpHappening = value;
                NotifyPropertyChanged("AdhocSyncUpHappening");
            }
        }

        private bool adhocSyncDownHappening;
        public bool AdhocSyncDownHappening
        {
            get { return adhocSyncDownHappening; }
            set
            {
                if (Equals(adhocSyncDownHappening, value))
                    return;
                adhocSyncDownHappening = value;
                NotifyPropertyChanged("AdhocSyncDownHappening");
            }
        }

        private AdhocSyncStatusViewModel adhocSyncStatus;
        public AdhocSyncStatusViewModel AdhocSyncStatus
        {
            get { return adhocSyncStatus; }
            set
            {
                if (Equals(adhocSyncStatus, value))
                    return;
                adhocSyncStatus = value;
                NotifyPropertyChanged("AdhocSyncStatus");
            }
        }

        private bool hasLink;
        public bool HasLink
        {
            get { return hasLink; }
            set
            {
                if (Equals(hasLink, value))
                    return;
                hasLink = value;
                NotifyPropertyChanged("HasLink");
            }
        }

        private IRuntimeId linkId;
        public IRuntimeId LinkId
        {
            get { return linkId; }
            set
            {
                if (Equals(linkId, value))
                    return;
                linkId = value;
                NotifyPropertyChanged("LinkId");
            }
        }

        private string linkUrl;
        public string LinkUrl
        {
            get { return linkUrl; }
            set
            {
                if (Equals(linkUrl, value))
                    return;
                linkUrl = value;
                NotifyPropertyChanged("LinkUrl");
            }
        }

        private bool linkHasPassword;
        public bool LinkHasPassword
        {
            get { return linkHasPassword; }
            set
            {
                if (Equals(linkHasPassword, value))
                    return;
                linkHasPassword = value;
                NotifyPropertyChanged("LinkHasPassword");
            }
        }

        private bool linkHasExpiration;
        public bool LinkHasExpiration
        {
            get { return linkHasExpiration; }
            set
            {
                if (Equals(linkHasExpiration, value))
                    return;
                linkHasExpiration = value;
                NotifyPropertyChanged("LinkHasExpiration");
            }
        }

        private DateTime linkCreationDate;
        public DateTime LinkCreationDate
        {
            get { return linkCreationDate; }
            set
            {
                if (Equals(linkCreationDate, value))
                    return;
                linkCreationDate = value;
                NotifyPropertyChanged("LinkCreationDate");
            }
        }

        private DateTime linkExpirationDate;
        public DateTime LinkExpirationDate
        {
            get { return linkExpirationDate; }
            set
            {
                if (Equals(linkExpirationDate, value))
                    return;
                linkExpirationDate = value;
                NotifyPropertyChanged("LinkExpirationDate");
            }
        }

        private string linkCreatorEmail;
        public string LinkCreatorEmail
        {
            get { return linkCreatorEmail; }
            set
            {
                if (Equals(linkCreatorEmail, value))
                    return;
                linkCreatorEmail = value;
                NotifyPropertyChanged("LinkCreatorEmail");
            }
        }

        private string linkCreatorFirstName;
        public string LinkCreatorFirstName
        {
            get { return linkCreatorFirstName; }
            set
            {
                if (Equals(linkCreatorFirstName, value))
                    return;
                linkCreatorFirstName = value;
                NotifyPropertyChanged("LinkCreatorFirstName");
            }
        }

        private string linkCreatorLastName;
        public string LinkCreatorLastName
        {
            get { return linkCreatorLastName; }
            set
            {
                if (Equals(linkCreatorLastName, value))
                    return;
                linkCreatorLastName = value;
                NotifyPropertyChanged("LinkCreatorLastName");
            }
        }

        public override TresorVmType getTresorVmType()
        {
            return IsPinned ? TresorVmType.Pinned : TresorVmType.Normal;
        }

        /// <summary>The tresor's own sync moves files now (not only indexing or waiting).</summary>
        public bool AnyTrueSyncHappening
        {
            get { return IsSyncOn && (TresorSyncStatus == SyncStatus.Syncing || DownloadingAndDecryptingEntries > 0 || UploadingAndEncryptingEntries > 0); }
        }

        public void AddAnError(GarrimexErrorCode code, string relPath)
        {
            AddSpecificError(knownTypeOf(code), code, relPath);
        }

        public void AddAnError(IGarrimexError error, string relPath)
        {
            AddAnError(error.ErrorString.ToGarrimexErrorCode(), relPath);
        }

        public void AddSpecificError(KnownSyncFilesInErrorTypes type, GarrimexErrorCode code, string relPath = null)
        {
            if (SyncErrorFiles.Any(x => x.ErrorCode == type && x.RelPath == relPath))
                return;
            SyncErrorFiles.Add(new TresorSyncErrorViewModel(type, code, relPath));
        }

        public void AddCollidingErrors(IEnumerable<InvalidRelPath> invalidRelPaths)
        {
            foreach (var irp in invalidRelPaths)
                AddSpecificError(KnownSyncFilesInErrorTypes.CollidingFilename, GarrimexErrorCode.Aborted,
                    string.IsNullOrEmpty(irp.ParentRelPath) ? irp.ChildName : System.IO.Path.Combine(irp.ParentRelPath, irp.ChildName));
        }

        private static KnownSyncFilesInErrorTypes knownTypeOf(GarrimexErrorCode code)
        {
            switch (code)
            {
                case GarrimexErrorCode.NoPermissions:
                    return KnownSyncFilesInErrorTypes.PermissionProblem;
                case GarrimexErrorCode.TresorStorageLimitReached:
                    return KnownSyncFilesInErrorTypes.StorageLimit;
                case GarrimexErrorCode.WhiteSpaceInPath:
                case GarrimexErrorCode.EntryRejected:
                    return KnownSyncFilesInErrorTypes.InvalidRelPath;
                default:
                    return KnownSyncFilesInErrorTypes.Unknown;
            }
        }

        public void AddOrUpdateAdhocStatus(AdhocSyncStatusViewModel adhocState)
        {
            AdhocSyncStatus = adhocState;
        }

        public void LoadLinkInfo(LinkState state, ALiveLinkData linkData, IRuntimeId linkId)
        {
            LinkId = linkId;
            LinkUrl = linkData.Url.ToStringFromSecureString();
            LinkHasPassword = linkData.IsPasswordProtected;
            LinkHasExpiration = linkData.HasExpirationDate;
            LinkCreationDate = linkData.CreationDate;
            LinkExpirationDate = linkData.ExpirationDate;
            LinkCreatorEmail = linkData.CreatorEmail;
            LinkCreatorFirstName = linkData.CreatorFirstName;
            LinkCreatorLastName = linkData.CreatorLastName;
            HasLink = true;
        }

        public void NullOutLinkInfo()
        {
            HasLink = false;
            LinkId = null;
            LinkUrl = null;
            LinkHasPassword = false;
            LinkHasExpiration = false;
            LinkCreationDate = DateTime.MinValue;
            LinkExpirationDate = DateTime.MinValue;
            LinkCreatorEmail = null;
            LinkCreatorFirstName = null;
            LinkCreatorLastName = null;
        }

        /// <summary>Tells the view that the time since the last network sync has changed.</summary>
        public void UpdateNetworkSyncDate()
        {
            NotifyPropertyChanged("LastNetworkSyncTime");
        }
    }

    /// <summary>
    /// A file or folder of a tresor that can't sync, with the reason.
    /// </summary>
    public class TresorSyncErrorViewModel : ViewModelBase
    {
        public TresorSyncErrorViewModel(KnownSyncFilesInErrorTypes errorCode, GarrimexErrorCode coreError, string relPath)
        {
            ErrorCode = errorCode;
            CoreError = coreError;
            RelPath = relPath;
        }

        public KnownSyncFilesInErrorTypes ErrorCode { get; private set; }

        public GarrimexErrorCode CoreError { get; private set; }

        public string RelPath { get; private set; }
    }
}
