namespace WinGuiV4.Properties {
    public partial class Resources {
        
        public static string LL_CreateFileLinkNoPermission {
            get {
                return ResourceManager.GetString("LL_CreateFileLinkNoPermission", resourceCulture);
            }
        }
        
        public static string LL_CreateFolderLinkHeader {
            get {
                return ResourceManager.GetString("LL_CreateFolderLinkHeader", resourceCulture);
            }
        }
        
        public static string LL_CreateFolderLinkHeader_Activating {
            get {
                return ResourceManager.GetString("LL_CreateFolderLinkHeader_Activating", resourceCulture);
            }
        }
        
        public static string LL_CreateFolderLinkNoPermission {
            get {
                return ResourceManager.GetString("LL_CreateFolderLinkNoPermission", resourceCulture);
            }
        }
        
        public static string LL_CreateHeader {
            get {
                return ResourceManager.GetString("LL_CreateHeader", resourceCulture);
            }
        }
        
        public static string LL_CreateTresorLinkHeader {
            get {
                return ResourceManager.GetString("LL_CreateTresorLinkHeader", resourceCulture);
            }
        }
        
        public static string LL_CreateTresorLinkHeader_Activating {
            get {
                return ResourceManager.GetString("LL_CreateTresorLinkHeader_Activating", resourceCulture);
            }
        }
        
        public static string LL_CreatorOnShareScreen {
            get {
                return ResourceManager.GetString("LL_CreatorOnShareScreen", resourceCulture);
            }
        }
        
        public static string LL_DisabledByPolicy {
            get {
                return ResourceManager.GetString("LL_DisabledByPolicy", resourceCulture);
            }
        }
        
        public static string LL_DownloadCountLimitReached_Business {
            get {
                return ResourceManager.GetString("LL_DownloadCountLimitReached_Business", resourceCulture);
            }
        }
        
        public static string LL_DownloadLimitOff {
            get {
                return ResourceManager.GetString("LL_DownloadLimitOff", resourceCulture);
            }
        }
        
        public static string LL_DownloadsForUnlimited {
            get {
                return ResourceManager.GetString("LL_DownloadsForUnlimited", resourceCulture);
            }
        }
        
        public static string LL_DrmFoldersForbidden {
            get {
                return ResourceManager.GetString("LL_DrmFoldersForbidden", resourceCulture);
            }
        }
        
        public static string LL_DrmProtectedFilesForbidden {
            get {
                return ResourceManager.GetString("LL_DrmProtectedFilesForbidden", resourceCulture);
            }
        }
        
        public static string LL_DrmTresorsForbidden {
            get {
                return ResourceManager.GetString("LL_DrmTresorsForbidden", resourceCulture);
            }
        }
        
        public static string LL_EditConfirm {
            get {
                return ResourceManager.GetString("LL_EditConfirm", resourceCulture);
            }
        }
        
        public static string LL_EditHeader {
            get {
                return ResourceManager.GetString("LL_EditHeader", resourceCulture);
            }
        }
        
        public static string LL_EditLink {
            get {
                return ResourceManager.GetString("LL_EditLink", resourceCulture);
            }
        }
        
        public static string LL_EditLinkFailedHeader {
            get {
                return ResourceManager.GetString("LL_EditLinkFailedHeader", resourceCulture);
            }
        }
        
        public static string LL_EditLinkNoPermission {
            get {
                return ResourceManager.GetString("LL_EditLinkNoPermission", resourceCulture);
            }
        }
        
        public static string LL_EditLinkPlanError {
            get {
                return ResourceManager.GetString("LL_EditLinkPlanError", resourceCulture);
            }
        }
        
        public static string LL_EditLinkPlanForbidden {
            get {
                return ResourceManager.GetString("LL_EditLinkPlanForbidden", resourceCulture);
            }
        }
        
        public static string LL_EditLinkWarningOthers {
            get {
                return ResourceManager.GetString("LL_EditLinkWarningOthers", resourceCulture);
            }
        }
        
        public static string LL_EditLiveLinkButton {
            get {
                return ResourceManager.GetString("LL_EditLiveLinkButton", resourceCulture);
            }
        }
        
        public static string LL_EditPasswordEmptyState {
            get {
                return ResourceManager.GetString("LL_EditPasswordEmptyState", resourceCulture);
            }
        }
        
        public static string LL_ExpirationOff {
            get {
                return ResourceManager.GetString("LL_ExpirationOff", resourceCulture);
            }
        }
        
        public static string LL_ExpireDaysReaced_Business {
            get {
                return ResourceManager.GetString("LL_ExpireDaysReaced_Business", resourceCulture);
            }
        }
        
        public static string LL_ExpiresDays {
            get {
                return ResourceManager.GetString("LL_ExpiresDays", resourceCulture);
            }
        }
        
        public static string LL_ExplainLiveLinks_Part2_File {
            get {
                return ResourceManager.GetString("LL_ExplainLiveLinks_Part2_File", resourceCulture);
            }
        }
        
        public static string LL_ExplainLiveLinks_Part2_Folder {
            get {
                return ResourceManager.GetString("LL_ExplainLiveLinks_Part2_Folder", resourceCulture);
            }
        }
        
        public static string LL_FailedToActivateDescription {
            get {
                return ResourceManager.GetString("LL_FailedToActivateDescription", resourceCulture);
            }
        }
        
        public static string LL_FailedToActivateHeader {
            get {
                return ResourceManager.GetString("LL_FailedToActivateHeader", resourceCulture);
            }
        }
        
        public static string LL_FailedToPrepareLinkGeneral {
            get {
                return ResourceManager.GetString("LL_FailedToPrepareLinkGeneral", resourceCulture);
            }
        }
        
        public static string LL_FailedToRevoke {
            get {
                return ResourceManager.GetString("LL_FailedToRevoke", resourceCulture);
            }
        }
        
        public static string LL_FileLinkHeader {
            get {
                return ResourceManager.GetString("LL_FileLinkHeader", resourceCulture);
            }
        }
        
        public static string LL_FolderLinkHeader {
            get {
                return ResourceManager.GetString("LL_FolderLinkHeader", resourceCulture);
            }
        }
        
        public static string LL_GetLink {
            get {
                return ResourceManager.GetString("LL_GetLink", resourceCulture);
            }
        }
        
        public static string LL_LinkActivatedHeader {
            get {
                return ResourceManager.GetString("LL_LinkActivatedHeader", resourceCulture);
            }
        }
        
        public static string LL_LinkAlreadyExistsButCreating {
            get {
                return ResourceManager.GetString("LL_LinkAlreadyExistsButCreating", resourceCulture);
            }
        }
        
        public static string LL_LinkCopiedHeader {
            get {
                return ResourceManager.GetString("LL_LinkCopiedHeader", resourceCulture);
            }
        }
        
        public static string LL_LinkCreationForbiddenSubscription {
            get {
                return ResourceManager.GetString("LL_LinkCreationForbiddenSubscription", resourceCulture);
            }
        }
        
        public static string LL_LinkModifiedHeader {
            get {
                return ResourceManager.GetString("LL_LinkModifiedHeader", resourceCulture);
            }
        }
        
        public static string LL_LinkSeparator {
            get {
                return ResourceManager.GetString("LL_LinkSeparator", resourceCulture);
            }
        }
        
        public static string LL_LinksFilterToCheckShowAllUserLinks {
            get {
                return ResourceManager.GetString("LL_LinksFilterToCheckShowAllUserLinks", resourceCulture);
            }
        }
        
        public static string LL_LiveLinkClipboardCopyNotification {
            get {
                return ResourceManager.GetString("LL_LiveLinkClipboardCopyNotification", resourceCulture);
            }
        }
        
        public static string LL_Mail_Gmail {
            get {
                return ResourceManager.GetString("LL_Mail_Gmail", resourceCulture);
            }
        }
        
        public static string LL_Mail_Manual {
            get {
                return ResourceManager.GetString("LL_Mail_Manual", resourceCulture);
            }
        }
        
        public static string LL_Mail_Outlook {
            get {
                return ResourceManager.GetString("LL_Mail_Outlook", resourceCulture);
            }
        }
        
        public static string LL_Mail_OutlookWebApp {
            get {
                return ResourceManager.GetString("LL_Mail_OutlookWebApp", resourceCulture);
            }
        }
        
        public static string LL_Mail_Yahoo {
            get {
                return ResourceManager.GetString("LL_Mail_Yahoo", resourceCulture);
            }
        }
        
        public static string LL_MailBody_File {
            get {
                return ResourceManager.GetString("LL_MailBody_File", resourceCulture);
            }
        }
        
        public static string LL_MailBody_Folder {
            get {
                return ResourceManager.GetString("LL_MailBody_Folder", resourceCulture);
            }
        }
        
        public static string LL_MailBody_Tresor {
            get {
                return ResourceManager.GetString("LL_MailBody_Tresor", resourceCulture);
            }
        }
        
        public static string LL_MailSubject_File {
            get {
                return ResourceManager.GetString("LL_MailSubject_File", resourceCulture);
            }
        }
        
        public static string LL_MailSubject_Folder {
            get {
                return ResourceManager.GetString("LL_MailSubject_Folder", resourceCulture);
            }
        }
        
        public static string LL_MailSubject_Tresor {
            get {
                return ResourceManager.GetString("LL_MailSubject_Tresor", resourceCulture);
            }
        }
        
        public static string LL_ModifyLinkFailedDescription {
            get {
                return ResourceManager.GetString("LL_ModifyLinkFailedDescription", resourceCulture);
            }
        }
        
        public static string LL_ModifyLinkFailedHeader {
            get {
                return ResourceManager.GetString("LL_ModifyLinkFailedHeader", resourceCulture);
            }
        }
        
        public static string LL_ModifyLinkTooltip {
            get {
                return ResourceManager.GetString("LL_ModifyLinkTooltip", resourceCulture);
            }
        }
        
        public static string LL_NoLinkShareDetails {
            get {
                return ResourceManager.GetString("LL_NoLinkShareDetails", resourceCulture);
            }
        }
        
        public static string LL_NopermissionToCreateLink {
            get {
                return ResourceManager.GetString("LL_NopermissionToCreateLink", resourceCulture);
            }
        }
        
        public static string LL_NoPerrmissionToEdit {
            get {
                return ResourceManager.GetString("LL_NoPerrmissionToEdit", resourceCulture);
            }
        }
        
        public static string LL_OldTresorInvitationLinkHeader {
            get {
                return ResourceManager.GetString("LL_OldTresorInvitationLinkHeader", resourceCulture);
            }
        }
        
        public static string LL_PasswordEmptyState {
            get {
                return ResourceManager.GetString("LL_PasswordEmptyState", resourceCulture);
            }
        }
        
        public static string LL_PasswordEmptyStateWithError {
            get {
                return ResourceManager.GetString("LL_PasswordEmptyStateWithError", resourceCulture);
            }
        }
        
        public static string LL_PasswordOff {
            get {
                return ResourceManager.GetString("LL_PasswordOff", resourceCulture);
            }
        }
        
        public static string LL_Revoke_Header {
            get {
                return ResourceManager.GetString("LL_Revoke_Header", resourceCulture);
            }
        }
        
        public static string LL_RevokeLink {
            get {
                return ResourceManager.GetString("LL_RevokeLink", resourceCulture);
            }
        }
        
        public static string LL_RevokeLinkConfirm {
            get {
                return ResourceManager.GetString("LL_RevokeLinkConfirm", resourceCulture);
            }
        }
        
        public static string LL_RevokeWarningForOtherUsers {
            get {
                return ResourceManager.GetString("LL_RevokeWarningForOtherUsers", resourceCulture);
            }
        }
        
        public static string LL_SelectedLiveLinkCreatorOrModifier {
            get {
                return ResourceManager.GetString("LL_SelectedLiveLinkCreatorOrModifier", resourceCulture);
            }
        }
        
        public static string LL_SendInEmailButton {
            get {
                return ResourceManager.GetString("LL_SendInEmailButton", resourceCulture);
            }
        }
        
        public static string LL_SendInEmailHeader {
            get {
                return ResourceManager.GetString("LL_SendInEmailHeader", resourceCulture);
            }
        }
        
        public static string LL_ShareExistingLinkExpiration {
            get {
                return ResourceManager.GetString("LL_ShareExistingLinkExpiration", resourceCulture);
            }
        }
        
        public static string LL_ShareExistingLinkNoExpiration {
            get {
                return ResourceManager.GetString("LL_ShareExistingLinkNoExpiration", resourceCulture);
            }
        }
        
        public static string LL_ShareExistingLinkPasswordOFF {
            get {
                return ResourceManager.GetString("LL_ShareExistingLinkPasswordOFF", resourceCulture);
            }
        }
        
        public static string LL_ShareExistingLinkPasswordON {
            get {
                return ResourceManager.GetString("LL_ShareExistingLinkPasswordON", resourceCulture);
            }
        }
        
        public static string LL_Success_PasswordWarning {
            get {
                return ResourceManager.GetString("LL_Success_PasswordWarning", resourceCulture);
            }
        }
        
        public static string LL_TresorLinkAlternativeLink {
            get {
                return ResourceManager.GetString("LL_TresorLinkAlternativeLink", resourceCulture);
            }
        }
        
        public static string LL_TresorLinkHeader {
            get {
                return ResourceManager.GetString("LL_TresorLinkHeader", resourceCulture);
            }
        }
        
        public static string LL_UploadHeader {
            get {
                return ResourceManager.GetString("LL_UploadHeader", resourceCulture);
            }
        }
        
        public static string LL_UploadProgress {
            get {
                return ResourceManager.GetString("LL_UploadProgress", resourceCulture);
            }
        }
        
        public static string Login_DeviceLimitHit {
            get {
                return ResourceManager.GetString("Login_DeviceLimitHit", resourceCulture);
            }
        }
        
        public static string Login_EmailEmptyState {
            get {
                return ResourceManager.GetString("Login_EmailEmptyState", resourceCulture);
            }
        }
        
        public static string Login_EmptyPasswordState {
            get {
                return ResourceManager.GetString("Login_EmptyPasswordState", resourceCulture);
            }
        }
        
        public static string Login_FatalError {
            get {
                return ResourceManager.GetString("Login_FatalError", resourceCulture);
            }
        }
        
        public static string Login_Initializing {
            get {
                return ResourceManager.GetString("Login_Initializing", resourceCulture);
            }
        }
        
        public static string Login_LoggingInText {
            get {
                return ResourceManager.GetString("Login_LoggingInText", resourceCulture);
            }
        }
        
        public static string Login_LoginButton {
            get {
                return ResourceManager.GetString("Login_LoginButton", resourceCulture);
            }
        }
        
        public static string Login_LoginDisabled {
            get {
                return ResourceManager.GetString("Login_LoginDisabled", resourceCulture);
            }
        }
        
        public static string Login_LoginFailed {
            get {
                return ResourceManager.GetString("Login_LoginFailed", resourceCulture);
            }
        }
        
        public static string Login_NetworkError {
            get {
                return ResourceManager.GetString("Login_NetworkError", resourceCulture);
            }
        }
        
        public static string Login_NewToZenlavo {
            get {
                return ResourceManager.GetString("Login_NewToZenlavo", resourceCulture);
            }
        }
        
        public static string Login_RememberMe {
            get {
                return ResourceManager.GetString("Login_RememberMe", resourceCulture);
            }
        }
        
        public static string Login_SignUp {
            get {
                return ResourceManager.GetString("Login_SignUp", resourceCulture);
            }
        }
        
        public static string Login_TimeError {
            get {
                return ResourceManager.GetString("Login_TimeError", resourceCulture);
            }
        }
        
        public static string Login_TimeError_Header {
            get {
                return ResourceManager.GetString("Login_TimeError_Header", resourceCulture);
            }
        }
        
        public static string Login_WrongEmailFormat {
            get {
                return ResourceManager.GetString("Login_WrongEmailFormat", resourceCulture);
            }
        }
        
        public static string Login_WrongEmailOrPassword {
            get {
                return ResourceManager.GetString("Login_WrongEmailOrPassword", resourceCulture);
            }
        }
        
        public static string MainModel_InitFailed {
            get {
                return ResourceManager.GetString("MainModel_InitFailed", resourceCulture);
            }
        }
        
        public static string MainModel_LogoutFailed {
            get {
                return ResourceManager.GetString("MainModel_LogoutFailed", resourceCulture);
            }
        }
        
        public static string MainWindow_AdditionalContentEmpty {
            get {
                return ResourceManager.GetString("MainWindow_AdditionalContentEmpty", resourceCulture);
            }
        }
        
        public static string MainWindow_Downloading {
            get {
                return ResourceManager.GetString("MainWindow_Downloading", resourceCulture);
            }
        }
        
        public static string MainWindow_DownloadingDecrypting {
            get {
                return ResourceManager.GetString("MainWindow_DownloadingDecrypting", resourceCulture);
            }
        }
        
        public static string MainWindow_DrmServerDown {
            get {
                return ResourceManager.GetString("MainWindow_DrmServerDown", resourceCulture);
            }
        }
        
        public static string MainWindow_Entries {
            get {
                return ResourceManager.GetString("MainWindow_Entries", resourceCulture);
            }
        }
        
        public static string MainWindow_Entry {
            get {
                return ResourceManager.GetString("MainWindow_Entry", resourceCulture);
            }
        }
        
        public static string MainWindow_FiredOrDeleted_Hover_1 {
            get {
                return ResourceManager.GetString("MainWindow_FiredOrDeleted_Hover_1", resourceCulture);
            }
        }
        
        public static string MainWindow_FiredOrDeleted_Hover_2 {
            get {
                return ResourceManager.GetString("MainWindow_FiredOrDeleted_Hover_2", resourceCulture);
            }
        }
        
        public static string MainWindow_FiredOrDeleted_Hover_3 {
            get {
                return ResourceManager.GetString("MainWindow_FiredOrDeleted_Hover_3", resourceCulture);
            }
        }
        
        public static string MainWindow_FiredOrDeleted_Leave {
            get {
                return ResourceManager.GetString("MainWindow_FiredOrDeleted_Leave", resourceCulture);
            }
        }
        
        public static string MainWindow_Indexing {
            get {
                return ResourceManager.GetString("MainWindow_Indexing", resourceCulture);
            }
        }
        
        public static string MainWindow_InvitationButton_Accept {
            get {
                return ResourceManager.GetString("MainWindow_InvitationButton_Accept", resourceCulture);
            }
        }
        
        public static string MainWindow_InvitationButton_Decline {
            get {
                return ResourceManager.GetString("MainWindow_InvitationButton_Decline", resourceCulture);
            }
        }
        
        public static string MainWindow_InvitationButton_Details {
            get {
                return ResourceManager.GetString("MainWindow_InvitationButton_Details", resourceCulture);
            }
        }
        
        public static string MainWindow_InvitationButton_Remove {
            get {
                return ResourceManager.GetString("MainWindow_InvitationButton_Remove", resourceCulture);
            }
        }
        
        public static string MainWindow_InvitationHover_1 {
            get {
                return ResourceManager.GetString("MainWindow_InvitationHover_1", resourceCulture);
            }
        }
        
        public static string MainWindow_InvitationHover_2 {
            get {
                return ResourceManager.GetString("MainWindow_InvitationHover_2", resourceCulture);
            }
        }
        
        public static string MainWindow_LoadingTresorList {
            get {
                return ResourceManager.GetString("MainWindow_LoadingTresorList", resourceCulture);
            }
        }
        
        public static string MainWindow_LoadingTresors {
            get {
                return ResourceManager.GetString("MainWindow_LoadingTresors", resourceCulture);
            }
        }
        
        public static string MainWindow_Navigation_Account {
            get {
                return ResourceManager.GetString("MainWindow_Navigation_Account", resourceCulture);
            }
        }
        
        public static string MainWindow_Navigation_Admin {
            get {
                return ResourceManager.GetString("MainWindow_Navigation_Admin", resourceCulture);
            }
        }
        
        public static string MainWindow_Navigation_Contacts {
            get {
                return ResourceManager.GetString("MainWindow_Navigation_Contacts", resourceCulture);
            }
        }
        
        public static string MainWindow_Navigation_Links {
            get {
                return ResourceManager.GetString("MainWindow_Navigation_Links", resourceCulture);
            }
        }
        
        public static string MainWindow_Navigation_Settings {
            get {
                return ResourceManager.GetString("MainWindow_Navigation_Settings", resourceCulture);
            }
        }
        
        public static string MainWindow_Navigation_Tresors {
            get {
                return ResourceManager.GetString("MainWindow_Navigation_Tresors", resourceCulture);
            }
        }
        
        public static string MainWindow_Navigation_ViewTutorial {
            get {
                return ResourceManager.GetString("MainWindow_Navigation_ViewTutorial", resourceCulture);
            }
        }
        
        public static string MainWindow_NewLink {
            get {
                return ResourceManager.GetString("MainWindow_NewLink", resourceCulture);
            }
        }
        
        public static string MainWindow_NewLinkDrop {
            get {
                return ResourceManager.GetString("MainWindow_NewLinkDrop", resourceCulture);
            }
        }
        
        public static string MainWindow_NewTresor {
            get {
                return ResourceManager.GetString("MainWindow_NewTresor", resourceCulture);
            }
        }
        
        public static string MainWindow_NewTresor_Desc {
            get {
                return ResourceManager.GetString("MainWindow_NewTresor_Desc", resourceCulture);
            }
        }
        
        public static string MainWindow_NewTresorDisabled_Limit {
            get {
                return ResourceManager.GetString("MainWindow_NewTresorDisabled_Limit", resourceCulture);
            }
        }
        
        public static string MainWindow_NewTresorDisabled_Limit_Desc1 {
            get {
                return ResourceManager.GetString("MainWindow_NewTresorDisabled_Limit_Desc1", resourceCulture);
            }
        }
        
        public static string MainWindow_NewTresorDisabled_Limit_Desc2 {
            get {
                return ResourceManager.GetString("MainWindow_NewTresorDisabled_Limit_Desc2", resourceCulture);
            }
        }
        
        public static string MainWindow_NewTresorDisabled_Policy {
            get {
                return ResourceManager.GetString("MainWindow_NewTresorDisabled_Policy", resourceCulture);
            }
        }
        
        public static string MainWindow_NewTresorDisabled_Policy_Desc1 {
            get {
                return ResourceManager.GetString("MainWindow_NewTresorDisabled_Policy_Desc1", resourceCulture);
            }
        }
        
        public static string MainWindow_NewTresorDisabled_Policy_Desc2 {
            get {
                return ResourceManager.GetString("MainWindow_NewTresorDisabled_Policy_Desc2", resourceCulture);
            }
        }
        
        public static string MainWindow_NewTresorDrop {
            get {
                return ResourceManager.GetString("MainWindow_NewTresorDrop", resourceCulture);
            }
        }
        
        public static string MainWindow_NewTresorTooltip {
            get {
                return ResourceManager.GetString("MainWindow_NewTresorTooltip", resourceCulture);
            }
        }
        
        public static string MainWindow_NoResults_Part1 {
            get {
                return ResourceManager.GetString("MainWindow_NoResults_Part1", resourceCulture);
            }
        }
        
        public static string MainWindow_NoResults_Part2 {
            get {
                return ResourceManager.GetString("MainWindow_NoResults_Part2", resourceCulture);
            }
        }
        
        public static string MainWindow_OpenBusinessInvitation {
            get {
                return ResourceManager.GetString("MainWindow_OpenBusinessInvitation", resourceCulture);
            }
        }
        
        public static string MainWindow_SearchTresorsEmptyState {
            get {
                return ResourceManager.GetString("MainWindow_SearchTresorsEmptyState", resourceCulture);
            }
        }
        
        public static string MainWindow_SeparatorOtherNotPinned {
            get {
                return ResourceManager.GetString("MainWindow_SeparatorOtherNotPinned", resourceCulture);
            }
        }
        
        public static string MainWindow_SeparatorPinned {
            get {
                return ResourceManager.GetString("MainWindow_SeparatorPinned", resourceCulture);
            }
        }
        
        public static string MainWindow_SeparatorShared {
            get {
                return ResourceManager.GetString("MainWindow_SeparatorShared", resourceCulture);
            }
        }
        
        public static string MainWindow_SeparatorYour {
            get {
                return ResourceManager.GetString("MainWindow_SeparatorYour", resourceCulture);
            }
        }
        
        public static string MainWindow_ShouldUpgrade {
            get {
                return ResourceManager.GetString("MainWindow_ShouldUpgrade", resourceCulture);
            }
        }
        
        public static string MainWindow_StatusIfLimitReached {
            get {
                return ResourceManager.GetString("MainWindow_StatusIfLimitReached", resourceCulture);
            }
        }
        
        public static string MainWindow_StorageLimit {
            get {
                return ResourceManager.GetString("MainWindow_StorageLimit", resourceCulture);
            }
        }
        
        public static string MainWindow_SyncingCurrently {
            get {
                return ResourceManager.GetString("MainWindow_SyncingCurrently", resourceCulture);
            }
        }
        
        public static string MainWindow_SyncingNow {
            get {
                return ResourceManager.GetString("MainWindow_SyncingNow", resourceCulture);
            }
        }
        
        public static string MainWindow_SyncStatus {
            get {
                return ResourceManager.GetString("MainWindow_SyncStatus", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_Activity {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_Activity", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_Activity_Tooltip {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_Activity_Tooltip", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_CopyTresorPath {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_CopyTresorPath", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_Delete {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_Delete", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_Disconnect {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_Disconnect", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_Leave {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_Leave", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_More {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_More", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_Open {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_Open", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_RemoveDrm {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_RemoveDrm", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_Rename {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_Rename", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_SelectiveSync {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_SelectiveSync", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_Share {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_Share", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_Share_Tooltip {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_Share_Tooltip", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_Sync {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_Sync", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_Sync_Tooltip {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_Sync_Tooltip", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorButton_SyncNow {
            get {
                return ResourceManager.GetString("MainWindow_TresorButton_SyncNow", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Downloading {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Downloading", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_DownloadingChanges {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_DownloadingChanges", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Drm1 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Drm1", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Drm2 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Drm2", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Drm3 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Drm3", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Drm4 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Drm4", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Drm5 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Drm5", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Drm6 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Drm6", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Drm7 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Drm7", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Drm8 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Drm8", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Drm9 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Drm9", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_DrmInstall {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_DrmInstall", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Idle {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Idle", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Indexing {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Indexing", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_NoSync1 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_NoSync1", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_NoSync2 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_NoSync2", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_NoSync3 {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_NoSync3", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_NotSyncing {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_NotSyncing", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorInfo_Uploading {
            get {
                return ResourceManager.GetString("MainWindow_TresorInfo_Uploading", resourceCulture);
            }
        }
        
        public static string MainWindow_TresorLimit_Upgrade {
            get {
                return ResourceManager.GetString("MainWindow_TresorLimit_Upgrade", resourceCulture);
            }
        }
        
        public static string MainWindow_Tresors {
            get {
                return ResourceManager.GetString("MainWindow_Tresors", resourceCulture);
            }
        }
        
        public static string MainWindow_Upgrade_Feature1 {
            get {
                return ResourceManager.GetString("MainWindow_Upgrade_Feature1", resourceCulture);
            }
        }
        
        public static string MainWindow_Upgrade_Feature2 {
            get {
                return ResourceManager.GetString("MainWindow_Upgrade_Feature2", resourceCulture);
            }
        }
        
        public static string MainWindow_Upgrade_Feature3 {
            get {
                return ResourceManager.GetString("MainWindow_Upgrade_Feature3", resourceCulture);
            }
        }
        
        public static string MainWindow_Upgrade_Feature4 {
            get {
                return ResourceManager.GetString("MainWindow_Upgrade_Feature4", resourceCulture);
            }
        }
        
        public static string MainWindow_Upgrade_Feature5 {
            get {
                return ResourceManager.GetString("MainWindow_Upgrade_Feature5", resourceCulture);
            }
        }
        
        public static string MainWindow_Upgrade_Feature6 {
            get {
                return ResourceManager.GetString("MainWindow_Upgrade_Feature6", resourceCulture);
            }
        }
    }
}
