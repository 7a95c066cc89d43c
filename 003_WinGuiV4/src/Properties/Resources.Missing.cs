namespace WinGuiV4.Properties {
    // Accessors of the strings that the code reads but no designer part declared.
    public partial class Resources {
        public static string CloudBrowser_UploadFail {
            get {
                return ResourceManager.GetString("CloudBrowser_UploadFail", resourceCulture);
            }
        }
        public static string Logging_LogMessage_CreatedCloudFolder {
            get {
                return ResourceManager.GetString("Logging_LogMessage_CreatedCloudFolder", resourceCulture);
            }
        }
        public static string MainWindow_TresorButton_RemoveSelectiveSync {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_RemoveSelectiveSync", resourceCulture);
            }
        }
        public static string MasteringZenlavo_CreateTresor_NavigateToTresorsTabDescription {
            get {
                return ResourceManager.GetString("MasteringZenlavo_CreateTresor_NavigateToTresorsTabDescription", resourceCulture);
            }
        }
        public static string MasteringZenlavo_FirstCreateTresorFallback {
            get {
                return ResourceManager.GetString("MasteringZenlavo_FirstCreateTresorFallback", resourceCulture);
            }
        }
        public static string MasteringZenlavo_SelectFileDescription {
            get {
                return ResourceManager.GetString("MasteringZenlavo_SelectFileDescription", resourceCulture);
            }
        }
        public static string MasteringZenlavo_ShareFile_NavigateToTresorsTabDescription {
            get {
                return ResourceManager.GetString("MasteringZenlavo_ShareFile_NavigateToTresorsTabDescription", resourceCulture);
            }
        }
        public static string MasteringZenlavo_ShareFile_SelectTresor {
            get {
                return ResourceManager.GetString("MasteringZenlavo_ShareFile_SelectTresor", resourceCulture);
            }
        }
        public static string MasteringZenlavo_ShareTresor_NavigateToTresorsTabDescription {
            get {
                return ResourceManager.GetString("MasteringZenlavo_ShareTresor_NavigateToTresorsTabDescription", resourceCulture);
            }
        }
        public static string MasteringZenlavo_ShareTresor_SelectTresor {
            get {
                return ResourceManager.GetString("MasteringZenlavo_ShareTresor_SelectTresor", resourceCulture);
            }
        }
        public static string MasteringZenlavo_ToolTip_CreateTresor {
            get {
                return ResourceManager.GetString("MasteringZenlavo_ToolTip_CreateTresor", resourceCulture);
            }
        }
        public static string MasteringZenlavo_ToolTip_ShareFile {
            get {
                return ResourceManager.GetString("MasteringZenlavo_ToolTip_ShareFile", resourceCulture);
            }
        }
        public static string MasteringZenlavo_ToolTip_ShareTresor {
            get {
                return ResourceManager.GetString("MasteringZenlavo_ToolTip_ShareTresor", resourceCulture);
            }
        }
        public static string MasteringZenlavo_ToolTip_UploadFile {
            get {
                return ResourceManager.GetString("MasteringZenlavo_ToolTip_UploadFile", resourceCulture);
            }
        }
        public static string MasteringZenlavo_ToolTip_VisitAdminCenter {
            get {
                return ResourceManager.GetString("MasteringZenlavo_ToolTip_VisitAdminCenter", resourceCulture);
            }
        }
        public static string MasteringZenlavo_ToolTip_VisitMyAccount {
            get {
                return ResourceManager.GetString("MasteringZenlavo_ToolTip_VisitMyAccount", resourceCulture);
            }
        }
        public static string MasteringZenlavo_UploadFile_NavigateToTresorsTabDescription {
            get {
                return ResourceManager.GetString("MasteringZenlavo_UploadFile_NavigateToTresorsTabDescription", resourceCulture);
            }
        }
        public static string MasteringZenlavo_UploadFile_SelectTresor {
            get {
                return ResourceManager.GetString("MasteringZenlavo_UploadFile_SelectTresor", resourceCulture);
            }
        }
        public static string Members_ConfirmRemoval {
            get {
                return ResourceManager.GetString("Members_ConfirmRemoval", resourceCulture);
            }
        }
        public static string Members_FailedToChangeToOwner {
            get {
                return ResourceManager.GetString("Members_FailedToChangeToOwner", resourceCulture);
            }
        }
        public static string Members_InviteImpossible {
            get {
                return ResourceManager.GetString("Members_InviteImpossible", resourceCulture);
            }
        }
        public static string Members_InviteUserFailed {
            get {
                return ResourceManager.GetString("Members_InviteUserFailed", resourceCulture);
            }
        }
        public static string Members_Notification_Declined {
            get {
                return ResourceManager.GetString("Members_Notification_Declined", resourceCulture);
            }
        }
        public static string Members_Notification_Expired {
            get {
                return ResourceManager.GetString("Members_Notification_Expired", resourceCulture);
            }
        }
        public static string Members_Notification_ExpiredFromInviter {
            get {
                return ResourceManager.GetString("Members_Notification_ExpiredFromInviter", resourceCulture);
            }
        }
        public static string Members_Notification_InviteeAlreadyMember {
            get {
                return ResourceManager.GetString("Members_Notification_InviteeAlreadyMember", resourceCulture);
            }
        }
        public static string Members_Notification_InviterDeclined {
            get {
                return ResourceManager.GetString("Members_Notification_InviterDeclined", resourceCulture);
            }
        }
        public static string Members_Notification_InviterDeleted {
            get {
                return ResourceManager.GetString("Members_Notification_InviterDeleted", resourceCulture);
            }
        }
        public static string Members_Notification_InviterLeft {
            get {
                return ResourceManager.GetString("Members_Notification_InviterLeft", resourceCulture);
            }
        }
        public static string Members_Notification_Permission {
            get {
                return ResourceManager.GetString("Members_Notification_Permission", resourceCulture);
            }
        }
        public static string Members_Notification_Unknown {
            get {
                return ResourceManager.GetString("Members_Notification_Unknown", resourceCulture);
            }
        }
        public static string Members_Notification_UserInTresor {
            get {
                return ResourceManager.GetString("Members_Notification_UserInTresor", resourceCulture);
            }
        }
        public static string Members_PermissionChangeFailed {
            get {
                return ResourceManager.GetString("Members_PermissionChangeFailed", resourceCulture);
            }
        }
        public static string Members_RemoveNoPermission {
            get {
                return ResourceManager.GetString("Members_RemoveNoPermission", resourceCulture);
            }
        }
        public static string MessageBox_Cancel {
            get {
                return ResourceManager.GetString("MessageBox_Cancel", resourceCulture);
            }
        }
        public static string MessageBox_Close {
            get {
                return ResourceManager.GetString("MessageBox_Close", resourceCulture);
            }
        }
        public static string MessageBox_Delete {
            get {
                return ResourceManager.GetString("MessageBox_Delete", resourceCulture);
            }
        }
        public static string MessageBox_Later {
            get {
                return ResourceManager.GetString("MessageBox_Later", resourceCulture);
            }
        }
        public static string MessageBox_Modify {
            get {
                return ResourceManager.GetString("MessageBox_Modify", resourceCulture);
            }
        }
        public static string MessageBox_No {
            get {
                return ResourceManager.GetString("MessageBox_No", resourceCulture);
            }
        }
        public static string MessageBox_OK {
            get {
                return ResourceManager.GetString("MessageBox_OK", resourceCulture);
            }
        }
        public static string MessageBox_OpenProxy {
            get {
                return ResourceManager.GetString("MessageBox_OpenProxy", resourceCulture);
            }
        }
        public static string MessageBox_Proceed {
            get {
                return ResourceManager.GetString("MessageBox_Proceed", resourceCulture);
            }
        }
        public static string MessageBox_Remove {
            get {
                return ResourceManager.GetString("MessageBox_Remove", resourceCulture);
            }
        }
        public static string MessageBox_Skip {
            get {
                return ResourceManager.GetString("MessageBox_Skip", resourceCulture);
            }
        }
        public static string MessageBox_TryAgain {
            get {
                return ResourceManager.GetString("MessageBox_TryAgain", resourceCulture);
            }
        }
        public static string MessageBox_Upgrade {
            get {
                return ResourceManager.GetString("MessageBox_Upgrade", resourceCulture);
            }
        }
        public static string MessageBox_VisitAccount {
            get {
                return ResourceManager.GetString("MessageBox_VisitAccount", resourceCulture);
            }
        }
        public static string MessageBox_Yes {
            get {
                return ResourceManager.GetString("MessageBox_Yes", resourceCulture);
            }
        }
        public static string Misc_ExitingApp {
            get {
                return ResourceManager.GetString("Misc_ExitingApp", resourceCulture);
            }
        }
        public static string SelectiveSync_RemoveFailed {
            get {
                return ResourceManager.GetString("SelectiveSync_RemoveFailed", resourceCulture);
            }
        }
        public static string SelectiveSync_TresorIsNotSelectiveSynced {
            get {
                return ResourceManager.GetString("SelectiveSync_TresorIsNotSelectiveSynced", resourceCulture);
            }
        }
        public static string Settings_BandwidthHeader {
            get {
                return ResourceManager.GetString("Settings_BandwidthHeader", resourceCulture);
            }
        }
        public static string Settings_GeneralHeader {
            get {
                return ResourceManager.GetString("Settings_GeneralHeader", resourceCulture);
            }
        }
        public static string Settings_LanguageHeader {
            get {
                return ResourceManager.GetString("Settings_LanguageHeader", resourceCulture);
            }
        }
        public static string Settings_LimitDownload {
            get {
                return ResourceManager.GetString("Settings_LimitDownload", resourceCulture);
            }
        }
        public static string Settings_LimitUpload {
            get {
                return ResourceManager.GetString("Settings_LimitUpload", resourceCulture);
            }
        }
        public static string Settings_LogoutButton {
            get {
                return ResourceManager.GetString("Settings_LogoutButton", resourceCulture);
            }
        }
        public static string Settings_StartWithWindows {
            get {
                return ResourceManager.GetString("Settings_StartWithWindows", resourceCulture);
            }
        }
        public static string ShareModel_ReaderCannotShare {
            get {
                return ResourceManager.GetString("ShareModel_ReaderCannotShare", resourceCulture);
            }
        }
        public static string SharePolicy_TresorCannotBeSharedBody {
            get {
                return ResourceManager.GetString("SharePolicy_TresorCannotBeSharedBody", resourceCulture);
            }
        }
        public static string SharePolicy_TresorCannotBeSharedHeader {
            get {
                return ResourceManager.GetString("SharePolicy_TresorCannotBeSharedHeader", resourceCulture);
            }
        }
        public static string SselTutorial_Finish {
            get {
                return ResourceManager.GetString("SselTutorial_Finish", resourceCulture);
            }
        }
        public static string SselTutorial_LearnTips {
            get {
                return ResourceManager.GetString("SselTutorial_LearnTips", resourceCulture);
            }
        }
        public static string SselTutorial_Skip {
            get {
                return ResourceManager.GetString("SselTutorial_Skip", resourceCulture);
            }
        }
        public static string SselTutorial_UpgradeElPassword {
            get {
                return ResourceManager.GetString("SselTutorial_UpgradeElPassword", resourceCulture);
            }
        }
        public static string SselTutorial_UpgradeLargerFiles {
            get {
                return ResourceManager.GetString("SselTutorial_UpgradeLargerFiles", resourceCulture);
            }
        }
        public static string SselTutorial_ZenlavoWeb {
            get {
                return ResourceManager.GetString("SselTutorial_ZenlavoWeb", resourceCulture);
            }
        }
        public static string SyncPolicy_CannotCreateSyncedTresorBody {
            get {
                return ResourceManager.GetString("SyncPolicy_CannotCreateSyncedTresorBody", resourceCulture);
            }
        }
        public static string SyncPolicy_CannotCreateSyncedTresorHeader {
            get {
                return ResourceManager.GetString("SyncPolicy_CannotCreateSyncedTresorHeader", resourceCulture);
            }
        }
        public static string SyncPolicy_CannotSyncBasicBody {
            get {
                return ResourceManager.GetString("SyncPolicy_CannotSyncBasicBody", resourceCulture);
            }
        }
        public static string SyncPolicy_CannotSyncBasicHeader {
            get {
                return ResourceManager.GetString("SyncPolicy_CannotSyncBasicHeader", resourceCulture);
            }
        }
        public static string SyncPolicy_CannotSyncBody {
            get {
                return ResourceManager.GetString("SyncPolicy_CannotSyncBody", resourceCulture);
            }
        }
        public static string SyncPolicy_CannotSyncHeader {
            get {
                return ResourceManager.GetString("SyncPolicy_CannotSyncHeader", resourceCulture);
            }
        }
        public static string SyncPolicy_TresorsUnmountedBody {
            get {
                return ResourceManager.GetString("SyncPolicy_TresorsUnmountedBody", resourceCulture);
            }
        }
        public static string SyncPolicy_TresorsUnmountedHeader {
            get {
                return ResourceManager.GetString("SyncPolicy_TresorsUnmountedHeader", resourceCulture);
            }
        }
        public static string Systray_Exit {
            get {
                return ResourceManager.GetString("Systray_Exit", resourceCulture);
            }
        }
        public static string Systray_OpenZenlavo {
            get {
                return ResourceManager.GetString("Systray_OpenZenlavo", resourceCulture);
            }
        }
        public static string Systray_Restart {
            get {
                return ResourceManager.GetString("Systray_Restart", resourceCulture);
            }
        }
        public static string Time_SetTime {
            get {
                return ResourceManager.GetString("Time_SetTime", resourceCulture);
            }
        }
        public static string Time_TimeIssueBody {
            get {
                return ResourceManager.GetString("Time_TimeIssueBody", resourceCulture);
            }
        }
        public static string Toast_FailedToCopyFilePath {
            get {
                return ResourceManager.GetString("Toast_FailedToCopyFilePath", resourceCulture);
            }
        }
        public static string Toast_FailedToCopyFolderPath {
            get {
                return ResourceManager.GetString("Toast_FailedToCopyFolderPath", resourceCulture);
            }
        }
        public static string Toast_FailedToCopyTresorPath {
            get {
                return ResourceManager.GetString("Toast_FailedToCopyTresorPath", resourceCulture);
            }
        }
        public static string Toast_FileDeleted {
            get {
                return ResourceManager.GetString("Toast_FileDeleted", resourceCulture);
            }
        }
        public static string Toast_FileDownloaded {
            get {
                return ResourceManager.GetString("Toast_FileDownloaded", resourceCulture);
            }
        }
        public static string Toast_FilePathCopied {
            get {
                return ResourceManager.GetString("Toast_FilePathCopied", resourceCulture);
            }
        }
        public static string Toast_FileUploadedLocal {
            get {
                return ResourceManager.GetString("Toast_FileUploadedLocal", resourceCulture);
            }
        }
        public static string Toast_FilesAndFoldersUploaded {
            get {
                return ResourceManager.GetString("Toast_FilesAndFoldersUploaded", resourceCulture);
            }
        }
        public static string Toast_FilesUploaded {
            get {
                return ResourceManager.GetString("Toast_FilesUploaded", resourceCulture);
            }
        }
        public static string Toast_FolderCreated {
            get {
                return ResourceManager.GetString("Toast_FolderCreated", resourceCulture);
            }
        }
        public static string Toast_FolderCreatedLocally {
            get {
                return ResourceManager.GetString("Toast_FolderCreatedLocally", resourceCulture);
            }
        }
        public static string Toast_FolderDeleted {
            get {
                return ResourceManager.GetString("Toast_FolderDeleted", resourceCulture);
            }
        }
        public static string Toast_FolderDownloaded {
            get {
                return ResourceManager.GetString("Toast_FolderDownloaded", resourceCulture);
            }
        }
        public static string Toast_FolderMoveCopyWarning {
            get {
                return ResourceManager.GetString("Toast_FolderMoveCopyWarning", resourceCulture);
            }
        }
        public static string Toast_FolderPathCopied {
            get {
                return ResourceManager.GetString("Toast_FolderPathCopied", resourceCulture);
            }
        }
        public static string Toast_FolderUploadedLocal {
            get {
                return ResourceManager.GetString("Toast_FolderUploadedLocal", resourceCulture);
            }
        }
        public static string Toast_FoldersUploaded {
            get {
                return ResourceManager.GetString("Toast_FoldersUploaded", resourceCulture);
            }
        }
        public static string Toast_ItemsDeleted {
            get {
                return ResourceManager.GetString("Toast_ItemsDeleted", resourceCulture);
            }
        }
        public static string Toast_LinkRevoke {
            get {
                return ResourceManager.GetString("Toast_LinkRevoke", resourceCulture);
            }
        }
        public static string Toast_OwnershipTransfer {
            get {
                return ResourceManager.GetString("Toast_OwnershipTransfer", resourceCulture);
            }
        }
        public static string Toast_PermissionChange {
            get {
                return ResourceManager.GetString("Toast_PermissionChange", resourceCulture);
            }
        }
        public static string Toast_SelectiveSyncTurnedOff {
            get {
                return ResourceManager.GetString("Toast_SelectiveSyncTurnedOff", resourceCulture);
            }
        }
        public static string Toast_TresorCreated {
            get {
                return ResourceManager.GetString("Toast_TresorCreated", resourceCulture);
            }
        }
        public static string Toast_TresorInvitationAccept {
            get {
                return ResourceManager.GetString("Toast_TresorInvitationAccept", resourceCulture);
            }
        }
        public static string Toast_TresorPathCopied {
            get {
                return ResourceManager.GetString("Toast_TresorPathCopied", resourceCulture);
            }
        }
        public static string Toast_TresorPinned {
            get {
                return ResourceManager.GetString("Toast_TresorPinned", resourceCulture);
            }
        }
        public static string Toast_TresorRename {
            get {
                return ResourceManager.GetString("Toast_TresorRename", resourceCulture);
            }
        }
        public static string Toast_TresorSyncOff {
            get {
                return ResourceManager.GetString("Toast_TresorSyncOff", resourceCulture);
            }
        }
        public static string Toast_TresorSyncOn {
            get {
                return ResourceManager.GetString("Toast_TresorSyncOn", resourceCulture);
            }
        }
        public static string Toast_TresorUnpinned {
            get {
                return ResourceManager.GetString("Toast_TresorUnpinned", resourceCulture);
            }
        }
        public static string Toast_UserInvited {
            get {
                return ResourceManager.GetString("Toast_UserInvited", resourceCulture);
            }
        }
        public static string Toast_UserRemove {
            get {
                return ResourceManager.GetString("Toast_UserRemove", resourceCulture);
            }
        }
        public static string Toast_UsersInvited {
            get {
                return ResourceManager.GetString("Toast_UsersInvited", resourceCulture);
            }
        }
        public static string Tresor_CreateFailed {
            get {
                return ResourceManager.GetString("Tresor_CreateFailed", resourceCulture);
            }
        }
        public static string Tresor_Create_PolicyConflict {
            get {
                return ResourceManager.GetString("Tresor_Create_PolicyConflict", resourceCulture);
            }
        }
        public static string Tresor_Create_PolicyConflictDesc {
            get {
                return ResourceManager.GetString("Tresor_Create_PolicyConflictDesc", resourceCulture);
            }
        }
        public static string Tresor_Create_StorageLimit {
            get {
                return ResourceManager.GetString("Tresor_Create_StorageLimit", resourceCulture);
            }
        }
        public static string Tresor_Create_StorageLimit_Upgrade {
            get {
                return ResourceManager.GetString("Tresor_Create_StorageLimit_Upgrade", resourceCulture);
            }
        }
        public static string Tresor_DeleteConfirm {
            get {
                return ResourceManager.GetString("Tresor_DeleteConfirm", resourceCulture);
            }
        }
        public static string Tresor_DeleteConfirmButton {
            get {
                return ResourceManager.GetString("Tresor_DeleteConfirmButton", resourceCulture);
            }
        }
        public static string Tresor_Disconnect {
            get {
                return ResourceManager.GetString("Tresor_Disconnect", resourceCulture);
            }
        }
        public static string Tresor_DisconnectConfirm {
            get {
                return ResourceManager.GetString("Tresor_DisconnectConfirm", resourceCulture);
            }
        }
        public static string Tresor_DrmDeleteConfirm {
            get {
                return ResourceManager.GetString("Tresor_DrmDeleteConfirm", resourceCulture);
            }
        }
        public static string Tresor_DrmDeleteConfirm_Delete {
            get {
                return ResourceManager.GetString("Tresor_DrmDeleteConfirm_Delete", resourceCulture);
            }
        }
        public static string Tresor_DrmDeleteConfirm_RemoveProtection {
            get {
                return ResourceManager.GetString("Tresor_DrmDeleteConfirm_RemoveProtection", resourceCulture);
            }
        }
        public static string Tresor_FiredOrDeleted_LeaveConfirm {
            get {
                return ResourceManager.GetString("Tresor_FiredOrDeleted_LeaveConfirm", resourceCulture);
            }
        }
    }
}
