namespace WinGuiV4.Properties {
    public partial class Resources {
        
        public static string Users_RemoveContactError {
            get {
                return ResourceManager.GetString("Users_RemoveContactError", resourceCulture);
            }
        }
        
        public static string Users_RemovePendingConfirmal {
            get {
                return ResourceManager.GetString("Users_RemovePendingConfirmal", resourceCulture);
            }
        }
        
        public static string Users_SearchEmptyState {
            get {
                return ResourceManager.GetString("Users_SearchEmptyState", resourceCulture);
            }
        }
        
        public static string Users_Selected_EmailPrefix {
            get {
                return ResourceManager.GetString("Users_Selected_EmailPrefix", resourceCulture);
            }
        }
        
        public static string Users_Selected_GlobalCount {
            get {
                return ResourceManager.GetString("Users_Selected_GlobalCount", resourceCulture);
            }
        }
        
        public static string Users_Selected_InviteRoleInfo {
            get {
                return ResourceManager.GetString("Users_Selected_InviteRoleInfo", resourceCulture);
            }
        }
        
        public static string Users_Selected_NamePrefix {
            get {
                return ResourceManager.GetString("Users_Selected_NamePrefix", resourceCulture);
            }
        }
        
        public static string Users_Selected_SharedTresorsButton {
            get {
                return ResourceManager.GetString("Users_Selected_SharedTresorsButton", resourceCulture);
            }
        }
        
        public static string Users_SharedTresors {
            get {
                return ResourceManager.GetString("Users_SharedTresors", resourceCulture);
            }
        }
        
        public static string Users_SharedTresorsHeader {
            get {
                return ResourceManager.GetString("Users_SharedTresorsHeader", resourceCulture);
            }
        }
        
        public static string Users_SharedUserRole {
            get {
                return ResourceManager.GetString("Users_SharedUserRole", resourceCulture);
            }
        }
        
        public static string Users_ShowShared {
            get {
                return ResourceManager.GetString("Users_ShowShared", resourceCulture);
            }
        }
        
        public static string Users_TresorCountHeader {
            get {
                return ResourceManager.GetString("Users_TresorCountHeader", resourceCulture);
            }
        }
        
        public static string Verification_ConfirmationEmailAssistant {
            get {
                return ResourceManager.GetString("Verification_ConfirmationEmailAssistant", resourceCulture);
            }
        }
        
        public static string Verification_ConfirmText {
            get {
                return ResourceManager.GetString("Verification_ConfirmText", resourceCulture);
            }
        }
        
        public static string Verification_ContactSupportEmailSubject {
            get {
                return ResourceManager.GetString("Verification_ContactSupportEmailSubject", resourceCulture);
            }
        }
        
        public static string Verification_Failed_MainModelInitializationFailed {
            get {
                return ResourceManager.GetString("Verification_Failed_MainModelInitializationFailed", resourceCulture);
            }
        }
        
        public static string Verification_Failed_VerificationFailed {
            get {
                return ResourceManager.GetString("Verification_Failed_VerificationFailed", resourceCulture);
            }
        }
        
        public static string Verification_GoBackToRegister1 {
            get {
                return ResourceManager.GetString("Verification_GoBackToRegister1", resourceCulture);
            }
        }
        
        public static string Verification_GoBackToRegister2 {
            get {
                return ResourceManager.GetString("Verification_GoBackToRegister2", resourceCulture);
            }
        }
        
        public static string Verification_HavingTrouble {
            get {
                return ResourceManager.GetString("Verification_HavingTrouble", resourceCulture);
            }
        }
        
        public static string Verification_Header {
            get {
                return ResourceManager.GetString("Verification_Header", resourceCulture);
            }
        }
        
        public static string Verification_LoginFailedAfterVerification {
            get {
                return ResourceManager.GetString("Verification_LoginFailedAfterVerification", resourceCulture);
            }
        }
        
        public static string Verification_Success {
            get {
                return ResourceManager.GetString("Verification_Success", resourceCulture);
            }
        }
        
        public static string Verification_Success_Text1 {
            get {
                return ResourceManager.GetString("Verification_Success_Text1", resourceCulture);
            }
        }
        
        public static string Verification_Success_Text2 {
            get {
                return ResourceManager.GetString("Verification_Success_Text2", resourceCulture);
            }
        }
        
        public static string Verification_Success_Text3 {
            get {
                return ResourceManager.GetString("Verification_Success_Text3", resourceCulture);
            }
        }
        
        public static string Verification_Success_Text4 {
            get {
                return ResourceManager.GetString("Verification_Success_Text4", resourceCulture);
            }
        }
        
        public static string Verification_Successful {
            get {
                return ResourceManager.GetString("Verification_Successful", resourceCulture);
            }
        }
        
        public static string Verification_Troubleshoot_CheckSpam {
            get {
                return ResourceManager.GetString("Verification_Troubleshoot_CheckSpam", resourceCulture);
            }
        }
        
        public static string Verification_Troubleshoot_ContactSupport1 {
            get {
                return ResourceManager.GetString("Verification_Troubleshoot_ContactSupport1", resourceCulture);
            }
        }
        
        public static string Verification_Troubleshoot_ContactSupport2 {
            get {
                return ResourceManager.GetString("Verification_Troubleshoot_ContactSupport2", resourceCulture);
            }
        }
        
        public static string Verification_Troubleshoot_ResendEmail {
            get {
                return ResourceManager.GetString("Verification_Troubleshoot_ResendEmail", resourceCulture);
            }
        }
        
        public static string Verification_Troubleshoot_ResendingEmail {
            get {
                return ResourceManager.GetString("Verification_Troubleshoot_ResendingEmail", resourceCulture);
            }
        }
        
        public static string Verification_Troubleshoot_ResentEmail {
            get {
                return ResourceManager.GetString("Verification_Troubleshoot_ResentEmail", resourceCulture);
            }
        }
        
        public static string Verification_Verify_Text1 {
            get {
                return ResourceManager.GetString("Verification_Verify_Text1", resourceCulture);
            }
        }
        
        public static string Verification_Verify_Text2 {
            get {
                return ResourceManager.GetString("Verification_Verify_Text2", resourceCulture);
            }
        }
        
        public static string Verification_Verify_Text3 {
            get {
                return ResourceManager.GetString("Verification_Verify_Text3", resourceCulture);
            }
        }
        
        public static string Verification_Verify_Text4 {
            get {
                return ResourceManager.GetString("Verification_Verify_Text4", resourceCulture);
            }
        }
        
        public static string VersionActivity_DownloadFailed {
            get {
                return ResourceManager.GetString("VersionActivity_DownloadFailed", resourceCulture);
            }
        }
        
        public static string VersionActivity_DownloadFailedNetwork {
            get {
                return ResourceManager.GetString("VersionActivity_DownloadFailedNetwork", resourceCulture);
            }
        }
        
        public static string VersionActivity_FailedToGetFile {
            get {
                return ResourceManager.GetString("VersionActivity_FailedToGetFile", resourceCulture);
            }
        }
        
        public static string WebDav_CancellingDialogMessage {
            get {
                return ResourceManager.GetString("WebDav_CancellingDialogMessage", resourceCulture);
            }
        }
        
        public static string WebDav_DnsHijackWarningContent {
            get {
                return ResourceManager.GetString("WebDav_DnsHijackWarningContent", resourceCulture);
            }
        }
        
        public static string WebDav_DnsHijackWarningTitle {
            get {
                return ResourceManager.GetString("WebDav_DnsHijackWarningTitle", resourceCulture);
            }
        }
        
        public static string WebDav_DriveIssue {
            get {
                return ResourceManager.GetString("WebDav_DriveIssue", resourceCulture);
            }
        }
        
        public static string WebDav_DriveIssueResolve {
            get {
                return ResourceManager.GetString("WebDav_DriveIssueResolve", resourceCulture);
            }
        }
        
        public static string WebDav_EnableThumbnailsNetwork {
            get {
                return ResourceManager.GetString("WebDav_EnableThumbnailsNetwork", resourceCulture);
            }
        }
        
        public static string WebDav_FileSizeLimitBody {
            get {
                return ResourceManager.GetString("WebDav_FileSizeLimitBody", resourceCulture);
            }
        }
        
        public static string WebDAV_FileSizeLimitHeader {
            get {
                return ResourceManager.GetString("WebDAV_FileSizeLimitHeader", resourceCulture);
            }
        }
        
        public static string WebDAV_FileSizeLimitModifiedBody {
            get {
                return ResourceManager.GetString("WebDAV_FileSizeLimitModifiedBody", resourceCulture);
            }
        }
        
        public static string WebDav_FileSizeLimitModifiedHeader {
            get {
                return ResourceManager.GetString("WebDav_FileSizeLimitModifiedHeader", resourceCulture);
            }
        }
        
        public static string WebDav_FileSizeLimitModifyFailedBody {
            get {
                return ResourceManager.GetString("WebDav_FileSizeLimitModifyFailedBody", resourceCulture);
            }
        }
        
        public static string WebDav_FileSizeLimitModifyFailedHeader {
            get {
                return ResourceManager.GetString("WebDav_FileSizeLimitModifyFailedHeader", resourceCulture);
            }
        }
        
        public static string WebDav_FileSizeLimitSolvableBody {
            get {
                return ResourceManager.GetString("WebDav_FileSizeLimitSolvableBody", resourceCulture);
            }
        }
        
        public static string WebDav_Issues_Header {
            get {
                return ResourceManager.GetString("WebDav_Issues_Header", resourceCulture);
            }
        }
        
        public static string WebDav_Issues_HostResolutionProblem {
            get {
                return ResourceManager.GetString("WebDav_Issues_HostResolutionProblem", resourceCulture);
            }
        }
        
        public static string WebDav_Issues_WebClientNotInstalled {
            get {
                return ResourceManager.GetString("WebDav_Issues_WebClientNotInstalled", resourceCulture);
            }
        }
        
        public static string WebDav_Issues_WebClientNotRunning {
            get {
                return ResourceManager.GetString("WebDav_Issues_WebClientNotRunning", resourceCulture);
            }
        }
        
        public static string WebDav_OpeningFolder {
            get {
                return ResourceManager.GetString("WebDav_OpeningFolder", resourceCulture);
            }
        }
        
        public static string WebDav_ResolveIssueFailedDescription {
            get {
                return ResourceManager.GetString("WebDav_ResolveIssueFailedDescription", resourceCulture);
            }
        }
        
        public static string WebDav_ResolveIssueFailedHeader {
            get {
                return ResourceManager.GetString("WebDav_ResolveIssueFailedHeader", resourceCulture);
            }
        }
        
        public static string WebDAV_SettingsHeader {
            get {
                return ResourceManager.GetString("WebDAV_SettingsHeader", resourceCulture);
            }
        }
        
        public static string WebDav_StartWebDavFailedDescription {
            get {
                return ResourceManager.GetString("WebDav_StartWebDavFailedDescription", resourceCulture);
            }
        }
        
        public static string WebDav_StartWebDavFailedHeader {
            get {
                return ResourceManager.GetString("WebDav_StartWebDavFailedHeader", resourceCulture);
            }
        }
        
        public static string WebDav_ThumbnailSettingExplanation {
            get {
                return ResourceManager.GetString("WebDav_ThumbnailSettingExplanation", resourceCulture);
            }
        }
        
        public static string WebDAV_UnsupportedMoveRename {
            get {
                return ResourceManager.GetString("WebDAV_UnsupportedMoveRename", resourceCulture);
            }
        }
        
        public static string WebDav_UnsupportedOperationHeader {
            get {
                return ResourceManager.GetString("WebDav_UnsupportedOperationHeader", resourceCulture);
            }
        }
        
        public static string whats_new_folder_upload_description {
            get {
                return ResourceManager.GetString("whats_new_folder_upload_description", resourceCulture);
            }
        }
        
        public static string whats_new_folder_upload_title {
            get {
                return ResourceManager.GetString("whats_new_folder_upload_title", resourceCulture);
            }
        }
        
        public static string whats_new_move_copy_description {
            get {
                return ResourceManager.GetString("whats_new_move_copy_description", resourceCulture);
            }
        }
        
        public static string whats_new_move_copy_title {
            get {
                return ResourceManager.GetString("whats_new_move_copy_title", resourceCulture);
            }
        }
        
        public static string WhatsNew_Blog_SyncDescription {
            get {
                return ResourceManager.GetString("WhatsNew_Blog_SyncDescription", resourceCulture);
            }
        }
        
        public static string WhatsNew_Blog_SyncLinkButton {
            get {
                return ResourceManager.GetString("WhatsNew_Blog_SyncLinkButton", resourceCulture);
            }
        }
        
        public static string WhatsNew_Blog_SyncTitle {
            get {
                return ResourceManager.GetString("WhatsNew_Blog_SyncTitle", resourceCulture);
            }
        }
        
        public static string WhatsNew_Languages_Description {
            get {
                return ResourceManager.GetString("WhatsNew_Languages_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_Languages_Header {
            get {
                return ResourceManager.GetString("WhatsNew_Languages_Header", resourceCulture);
            }
        }
        
        public static string WhatsNew_LiveLinks_BulletFour {
            get {
                return ResourceManager.GetString("WhatsNew_LiveLinks_BulletFour", resourceCulture);
            }
        }
        
        public static string WhatsNew_LiveLinks_BulletOne {
            get {
                return ResourceManager.GetString("WhatsNew_LiveLinks_BulletOne", resourceCulture);
            }
        }
        
        public static string WhatsNew_LiveLinks_BulletThree {
            get {
                return ResourceManager.GetString("WhatsNew_LiveLinks_BulletThree", resourceCulture);
            }
        }
        
        public static string WhatsNew_LiveLinks_BulletTwo {
            get {
                return ResourceManager.GetString("WhatsNew_LiveLinks_BulletTwo", resourceCulture);
            }
        }
        
        public static string WhatsNew_LiveLinks_Header {
            get {
                return ResourceManager.GetString("WhatsNew_LiveLinks_Header", resourceCulture);
            }
        }
        
        public static string WhatsNew_LiveLinks_VisitBlig {
            get {
                return ResourceManager.GetString("WhatsNew_LiveLinks_VisitBlig", resourceCulture);
            }
        }
        
        public static string WhatsNew_Outlook_Description {
            get {
                return ResourceManager.GetString("WhatsNew_Outlook_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_Outlook_InstallLater {
            get {
                return ResourceManager.GetString("WhatsNew_Outlook_InstallLater", resourceCulture);
            }
        }
        
        public static string WhatsNew_Outlook_InstallTheAddin {
            get {
                return ResourceManager.GetString("WhatsNew_Outlook_InstallTheAddin", resourceCulture);
            }
        }
        
        public static string WhatsNew_Outlook_LearnMore {
            get {
                return ResourceManager.GetString("WhatsNew_Outlook_LearnMore", resourceCulture);
            }
        }
        
        public static string WhatsNew_Outlook_Title {
            get {
                return ResourceManager.GetString("WhatsNew_Outlook_Title", resourceCulture);
            }
        }
        
        public static string WhatsNew_OwnershipTransferDescription {
            get {
                return ResourceManager.GetString("WhatsNew_OwnershipTransferDescription", resourceCulture);
            }
        }
        
        public static string WhatsNew_OwnershipTransferTitle {
            get {
                return ResourceManager.GetString("WhatsNew_OwnershipTransferTitle", resourceCulture);
            }
        }
        
        public static string WhatsNew_Pending_Description {
            get {
                return ResourceManager.GetString("WhatsNew_Pending_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_Pending_Header {
            get {
                return ResourceManager.GetString("WhatsNew_Pending_Header", resourceCulture);
            }
        }
        
        public static string WhatsNew_PinTresor_Description {
            get {
                return ResourceManager.GetString("WhatsNew_PinTresor_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_PinTresor_Header {
            get {
                return ResourceManager.GetString("WhatsNew_PinTresor_Header", resourceCulture);
            }
        }
        
        public static string WhatsNew_Recents_Description {
            get {
                return ResourceManager.GetString("WhatsNew_Recents_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_Recents_Header {
            get {
                return ResourceManager.GetString("WhatsNew_Recents_Header", resourceCulture);
            }
        }
        
        public static string WhatsNew_Settings_Description {
            get {
                return ResourceManager.GetString("WhatsNew_Settings_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_Settings_Header {
            get {
                return ResourceManager.GetString("WhatsNew_Settings_Header", resourceCulture);
            }
        }
        
        public static string WhatsNew_Settings_OpenSettings {
            get {
                return ResourceManager.GetString("WhatsNew_Settings_OpenSettings", resourceCulture);
            }
        }
        
        public static string WhatsNew_Title {
            get {
                return ResourceManager.GetString("WhatsNew_Title", resourceCulture);
            }
        }
        
        public static string WhatsNew_ZenlavoPath_Description {
            get {
                return ResourceManager.GetString("WhatsNew_ZenlavoPath_Description", resourceCulture);
            }
        }
        
        public static string WhatsNew_ZenlavoPath_Header {
            get {
                return ResourceManager.GetString("WhatsNew_ZenlavoPath_Header", resourceCulture);
            }
        }
        
        public static string WhatsNewButtonText {
            get {
                return ResourceManager.GetString("WhatsNewButtonText", resourceCulture);
            }
        }
        
        public static string Wipe_AlsoDeleteLocalFoldersCheckbox {
            get {
                return ResourceManager.GetString("Wipe_AlsoDeleteLocalFoldersCheckbox", resourceCulture);
            }
        }
        
        public static string Wipe_Button_DeleteLocal {
            get {
                return ResourceManager.GetString("Wipe_Button_DeleteLocal", resourceCulture);
            }
        }
        
        public static string Wipe_Button_DeleteLocalConfirm {
            get {
                return ResourceManager.GetString("Wipe_Button_DeleteLocalConfirm", resourceCulture);
            }
        }
        
        public static string Wipe_Button_Logout {
            get {
                return ResourceManager.GetString("Wipe_Button_Logout", resourceCulture);
            }
        }
        
        public static string Wipe_Button_Unlink {
            get {
                return ResourceManager.GetString("Wipe_Button_Unlink", resourceCulture);
            }
        }
        
        public static string Wipe_DeleteFoldersConfirm {
            get {
                return ResourceManager.GetString("Wipe_DeleteFoldersConfirm", resourceCulture);
            }
        }
        
        public static string Wipe_DeleteLocalCheckboxDescription {
            get {
                return ResourceManager.GetString("Wipe_DeleteLocalCheckboxDescription", resourceCulture);
            }
        }
        
        public static string Wipe_DeleteLocalConfirmDescription {
            get {
                return ResourceManager.GetString("Wipe_DeleteLocalConfirmDescription", resourceCulture);
            }
        }
        
        public static string Wipe_Header_DeleteFolders {
            get {
                return ResourceManager.GetString("Wipe_Header_DeleteFolders", resourceCulture);
            }
        }
        
        public static string Wipe_Header_DeletingLocal {
            get {
                return ResourceManager.GetString("Wipe_Header_DeletingLocal", resourceCulture);
            }
        }
        
        public static string Wipe_Header_SigningOut {
            get {
                return ResourceManager.GetString("Wipe_Header_SigningOut", resourceCulture);
            }
        }
        
        public static string Wipe_Header_SignOut {
            get {
                return ResourceManager.GetString("Wipe_Header_SignOut", resourceCulture);
            }
        }
        
        public static string Wipe_Header_Unlinking {
            get {
                return ResourceManager.GetString("Wipe_Header_Unlinking", resourceCulture);
            }
        }
        
        public static string Wipe_UnlinkCheckboxContent {
            get {
                return ResourceManager.GetString("Wipe_UnlinkCheckboxContent", resourceCulture);
            }
        }
        
        public static string Wipe_UnlinkCheckboxDescription {
            get {
                return ResourceManager.GetString("Wipe_UnlinkCheckboxDescription", resourceCulture);
            }
        }
    }
}
