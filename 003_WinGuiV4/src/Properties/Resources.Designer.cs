namespace WinGuiV4.Properties {
    public partial class Resources {

        public static string ActivityWall_UnresolvedItem {
            get {
                return ResourceManager.GetString("ActivityWall_UnresolvedItem", resourceCulture);
            }
        }

        public static string ActivityWall_UpgradeNow {
            get {
                return ResourceManager.GetString("ActivityWall_UpgradeNow", resourceCulture);
            }
        }

        public static string ActivityWall_Versions_VersionAvailable_Plural {
            get {
                return ResourceManager.GetString("ActivityWall_Versions_VersionAvailable_Plural", resourceCulture);
            }
        }

        public static string ActivityWall_Versions_VersionAvailable_Single {
            get {
                return ResourceManager.GetString("ActivityWall_Versions_VersionAvailable_Single", resourceCulture);
            }
        }

        public static string ActivityWall_Yesterday {
            get {
                return ResourceManager.GetString("ActivityWall_Yesterday", resourceCulture);
            }
        }

        public static string ActivityWall_You {
            get {
                return ResourceManager.GetString("ActivityWall_You", resourceCulture);
            }
        }

        public static string App_OnStartup_UpdateText {
            get {
                return ResourceManager.GetString("App_OnStartup_UpdateText", resourceCulture);
            }
        }

        public static string App_OnStartup_UpdateTitle {
            get {
                return ResourceManager.GetString("App_OnStartup_UpdateTitle", resourceCulture);
            }
        }

        public static string BusinessInvitation_AcceptDomainInvitation {
            get {
                return ResourceManager.GetString("BusinessInvitation_AcceptDomainInvitation", resourceCulture);
            }
        }

        public static string BusinessInvitation_AcceptDomainInvitationConfirm {
            get {
                return ResourceManager.GetString("BusinessInvitation_AcceptDomainInvitationConfirm", resourceCulture);
            }
        }

        public static string BusinessInvitation_Accepted {
            get {
                return ResourceManager.GetString("BusinessInvitation_Accepted", resourceCulture);
            }
        }

        public static string BusinessInvitation_AcceptFailed {
            get {
                return ResourceManager.GetString("BusinessInvitation_AcceptFailed", resourceCulture);
            }
        }

        public static string BusinessInvitation_AcceptRecoveryConfirm {
            get {
                return ResourceManager.GetString("BusinessInvitation_AcceptRecoveryConfirm", resourceCulture);
            }
        }

        public static string BusinessInvitation_AcceptRecoveryConfirmationTask {
            get {
                return ResourceManager.GetString("BusinessInvitation_AcceptRecoveryConfirmationTask", resourceCulture);
            }
        }

        public static string BusinessInvitation_AcceptRecoveryDescription {
            get {
                return ResourceManager.GetString("BusinessInvitation_AcceptRecoveryDescription", resourceCulture);
            }
        }

        public static string BusinessInvitation_AcceptRecoveryHeader {
            get {
                return ResourceManager.GetString("BusinessInvitation_AcceptRecoveryHeader", resourceCulture);
            }
        }

        public static string BusinessInvitation_AcceptRecoveryUpdateConfirmationTask {
            get {
                return ResourceManager.GetString("BusinessInvitation_AcceptRecoveryUpdateConfirmationTask", resourceCulture);
            }
        }

        public static string BusinessInvitation_AcceptWarning {
            get {
                return ResourceManager.GetString("BusinessInvitation_AcceptWarning", resourceCulture);
            }
        }

        public static string BusinessInvitation_CheckBox {
            get {
                return ResourceManager.GetString("BusinessInvitation_CheckBox", resourceCulture);
            }
        }

        public static string BusinessInvitation_ConfirmTextboxEmptyState {
            get {
                return ResourceManager.GetString("BusinessInvitation_ConfirmTextboxEmptyState", resourceCulture);
            }
        }

        public static string BusinessInvitation_Description {
            get {
                return ResourceManager.GetString("BusinessInvitation_Description", resourceCulture);
            }
        }

        public static string BusinessInvitation_DomainInvitationHeader {
            get {
                return ResourceManager.GetString("BusinessInvitation_DomainInvitationHeader", resourceCulture);
            }
        }

        public static string BusinessInvitation_Header {
            get {
                return ResourceManager.GetString("BusinessInvitation_Header", resourceCulture);
            }
        }

        public static string BusinessInvitation_HidePublicKey {
            get {
                return ResourceManager.GetString("BusinessInvitation_HidePublicKey", resourceCulture);
            }
        }

        public static string BusinessInvitation_Join {
            get {
                return ResourceManager.GetString("BusinessInvitation_Join", resourceCulture);
            }
        }

        public static string BusinessInvitation_NotFound {
            get {
                return ResourceManager.GetString("BusinessInvitation_NotFound", resourceCulture);
            }
        }

        public static string BusinessInvitation_PublicKeyTooltip {
            get {
                return ResourceManager.GetString("BusinessInvitation_PublicKeyTooltip", resourceCulture);
            }
        }

        public static string BusinessInvitation_Reject {
            get {
                return ResourceManager.GetString("BusinessInvitation_Reject", resourceCulture);
            }
        }

        public static string BusinessInvitation_RejectInvitation {
            get {
                return ResourceManager.GetString("BusinessInvitation_RejectInvitation", resourceCulture);
            }
        }

        public static string BusinessInvitation_RejectInvitationDescription {
            get {
                return ResourceManager.GetString("BusinessInvitation_RejectInvitationDescription", resourceCulture);
            }
        }

        public static string BusinessInvitation_RejectRecoveryUpdateAndLogOut {
            get {
                return ResourceManager.GetString("BusinessInvitation_RejectRecoveryUpdateAndLogOut", resourceCulture);
            }
        }

        public static string BusinessInvitation_RejectRecoveryUpdateAndLogOutDescription {
            get {
                return ResourceManager.GetString("BusinessInvitation_RejectRecoveryUpdateAndLogOutDescription", resourceCulture);
            }
        }

        public static string BusinessInvitation_ShowPublicKey {
            get {
                return ResourceManager.GetString("BusinessInvitation_ShowPublicKey", resourceCulture);
            }
        }

        public static string BusinessInvitation_Title {
            get {
                return ResourceManager.GetString("BusinessInvitation_Title", resourceCulture);
            }
        }

        public static string BusinessInvitation_UpdatePublicKeyTooltip {
            get {
                return ResourceManager.GetString("BusinessInvitation_UpdatePublicKeyTooltip", resourceCulture);
            }
        }

        public static string ChangePassword_AnotherClient {
            get {
                return ResourceManager.GetString("ChangePassword_AnotherClient", resourceCulture);
            }
        }

        public static string ChangePassword_ChangeButton {
            get {
                return ResourceManager.GetString("ChangePassword_ChangeButton", resourceCulture);
            }
        }

        public static string ChangePassword_ChangeButton_SendCode {
            get {
                return ResourceManager.GetString("ChangePassword_ChangeButton_SendCode", resourceCulture);
            }
        }

        public static string ChangePassword_ChangeButtonWhenDone {
            get {
                return ResourceManager.GetString("ChangePassword_ChangeButtonWhenDone", resourceCulture);
            }
        }

        public static string ChangePassword_ChangingButton {
            get {
                return ResourceManager.GetString("ChangePassword_ChangingButton", resourceCulture);
            }
        }

        public static string ChangePassword_Code_Desc1 {
            get {
                return ResourceManager.GetString("ChangePassword_Code_Desc1", resourceCulture);
            }
        }

        public static string ChangePassword_Code_Desc2 {
            get {
                return ResourceManager.GetString("ChangePassword_Code_Desc2", resourceCulture);
            }
        }

        public static string ChangePassword_Code_Desc3 {
            get {
                return ResourceManager.GetString("ChangePassword_Code_Desc3", resourceCulture);
            }
        }

        public static string ChangePassword_Code_Desc4 {
            get {
                return ResourceManager.GetString("ChangePassword_Code_Desc4", resourceCulture);
            }
        }

        public static string ChangePassword_Code_Header1 {
            get {
                return ResourceManager.GetString("ChangePassword_Code_Header1", resourceCulture);
            }
        }

        public static string ChangePassword_Code_Header2 {
            get {
                return ResourceManager.GetString("ChangePassword_Code_Header2", resourceCulture);
            }
        }

        public static string ChangePassword_CurrentEmptyState {
            get {
                return ResourceManager.GetString("ChangePassword_CurrentEmptyState", resourceCulture);
            }
        }

        public static string ChangePassword_CurrentPasswordWhenSecurityCodeModeEmptyState {
            get {
                return ResourceManager.GetString("ChangePassword_CurrentPasswordWhenSecurityCodeModeEmptyState", resourceCulture);
            }
        }

        public static string ChangePassword_FailedNetwork {
            get {
                return ResourceManager.GetString("ChangePassword_FailedNetwork", resourceCulture);
            }
        }

        public static string ChangePassword_ForgotButton {
            get {
                return ResourceManager.GetString("ChangePassword_ForgotButton", resourceCulture);
            }
        }

        public static string ChangePassword_Header {
            get {
                return ResourceManager.GetString("ChangePassword_Header", resourceCulture);
            }
        }

        public static string ChangePassword_NewPasswordAgainEmptyState {
            get {
                return ResourceManager.GetString("ChangePassword_NewPasswordAgainEmptyState", resourceCulture);
            }
        }

        public static string ChangePassword_NewPasswordContainsInvalidChars {
            get {
                return ResourceManager.GetString("ChangePassword_NewPasswordContainsInvalidChars", resourceCulture);
            }
        }

        public static string ChangePassword_NewPasswordEmptyState {
            get {
                return ResourceManager.GetString("ChangePassword_NewPasswordEmptyState", resourceCulture);
            }
        }

        public static string ChangePassword_NewPasswordsAreInvalid {
            get {
                return ResourceManager.GetString("ChangePassword_NewPasswordsAreInvalid", resourceCulture);
            }
        }

        public static string ChangePassword_NewPasswordsDontMatch {
            get {
                return ResourceManager.GetString("ChangePassword_NewPasswordsDontMatch", resourceCulture);
            }
        }

        public static string ChangePassword_NewPasswordTooWeak {
            get {
                return ResourceManager.GetString("ChangePassword_NewPasswordTooWeak", resourceCulture);
            }
        }

        public static string ChangePassword_SendCodeFailed {
            get {
                return ResourceManager.GetString("ChangePassword_SendCodeFailed", resourceCulture);
            }
        }

        public static string ChangePassword_Successful {
            get {
                return ResourceManager.GetString("ChangePassword_Successful", resourceCulture);
            }
        }

        public static string ChangePassword_UnknownError {
            get {
                return ResourceManager.GetString("ChangePassword_UnknownError", resourceCulture);
            }
        }

        public static string ChangePassword_UnknownErrorNormal {
            get {
                return ResourceManager.GetString("ChangePassword_UnknownErrorNormal", resourceCulture);
            }
        }

        public static string ChangePassword_UnknownErrorViaCode {
            get {
                return ResourceManager.GetString("ChangePassword_UnknownErrorViaCode", resourceCulture);
            }
        }

        public static string ChangePwd_oldPwdIsInvalid {
            get {
                return ResourceManager.GetString("ChangePwd_oldPwdIsInvalid", resourceCulture);
            }
        }

        public static string ChangePwd_oldPwdIsInvalid_Recovery {
            get {
                return ResourceManager.GetString("ChangePwd_oldPwdIsInvalid_Recovery", resourceCulture);
            }
        }

        public static string CloudBorwser_DirectoryContextMenu_Download {
            get {
                return ResourceManager.GetString("CloudBorwser_DirectoryContextMenu_Download", resourceCulture);
            }
        }

        public static string CloudBorwser_DirectoryContextMenu_Open {
            get {
                return ResourceManager.GetString("CloudBorwser_DirectoryContextMenu_Open", resourceCulture);
            }
        }

        public static string CloudBrowser_CreateFolder {
            get {
                return ResourceManager.GetString("CloudBrowser_CreateFolder", resourceCulture);
            }
        }

        public static string CloudBrowser_DefaultTresorName {
            get {
                return ResourceManager.GetString("CloudBrowser_DefaultTresorName", resourceCulture);
            }
        }

        public static string CloudBrowser_DeleteMoreItemsConfirm {
            get {
                return ResourceManager.GetString("CloudBrowser_DeleteMoreItemsConfirm", resourceCulture);
            }
        }

        public static string CloudBrowser_DirectoryDelete_UnknownError {
            get {
                return ResourceManager.GetString("CloudBrowser_DirectoryDelete_UnknownError", resourceCulture);
            }
        }

        public static string CloudBrowser_DirectoryDownloadFailed {
            get {
                return ResourceManager.GetString("CloudBrowser_DirectoryDownloadFailed", resourceCulture);
            }
        }

        public static string CloudBrowser_DownloadConflictsExisting {
            get {
                return ResourceManager.GetString("CloudBrowser_DownloadConflictsExisting", resourceCulture);
            }
        }

        public static string CloudBrowser_DownloadFilesAndFolders {
            get {
                return ResourceManager.GetString("CloudBrowser_DownloadFilesAndFolders", resourceCulture);
            }
        }

        public static string CloudBrowser_DownloadFolderFail {
            get {
                return ResourceManager.GetString("CloudBrowser_DownloadFolderFail", resourceCulture);
            }
        }

        public static string CloudBrowser_DownloadFolderState {
            get {
                return ResourceManager.GetString("CloudBrowser_DownloadFolderState", resourceCulture);
            }
        }

        public static string CloudBrowser_DrmProtectedFileTooltip {
            get {
                return ResourceManager.GetString("CloudBrowser_DrmProtectedFileTooltip", resourceCulture);
            }
        }

        public static string CloudBrowser_DrmWarning {
            get {
                return ResourceManager.GetString("CloudBrowser_DrmWarning", resourceCulture);
            }
        }

        public static string CloudBrowser_DrmWarningInstall {
            get {
                return ResourceManager.GetString("CloudBrowser_DrmWarningInstall", resourceCulture);
            }
        }

        public static string CloudBrowser_DropFiles {
            get {
                return ResourceManager.GetString("CloudBrowser_DropFiles", resourceCulture);
            }
        }

        public static string CloudBrowser_DropFilesDesc {
            get {
                return ResourceManager.GetString("CloudBrowser_DropFilesDesc", resourceCulture);
            }
        }

        public static string CloudBrowser_EmptyState1 {
            get {
                return ResourceManager.GetString("CloudBrowser_EmptyState1", resourceCulture);
            }
        }

        public static string CloudBrowser_EmptyState2 {
            get {
                return ResourceManager.GetString("CloudBrowser_EmptyState2", resourceCulture);
            }
        }

        public static string CloudBrowser_EmptyStateReader1 {
            get {
                return ResourceManager.GetString("CloudBrowser_EmptyStateReader1", resourceCulture);
            }
        }

        public static string CloudBrowser_EmptyStateReader2 {
            get {
                return ResourceManager.GetString("CloudBrowser_EmptyStateReader2", resourceCulture);
            }
        }

        public static string CloudBrowser_ErrorPanel_BigFile {
            get {
                return ResourceManager.GetString("CloudBrowser_ErrorPanel_BigFile", resourceCulture);
            }
        }

        public static string CloudBrowser_ErrorPanel_FileIsOpen {
            get {
                return ResourceManager.GetString("CloudBrowser_ErrorPanel_FileIsOpen", resourceCulture);
            }
        }

        public static string CloudBrowser_ErrorPanel_FileOrDirectoryAlreadyExists {
            get {
                return ResourceManager.GetString("CloudBrowser_ErrorPanel_FileOrDirectoryAlreadyExists", resourceCulture);
            }
        }

        public static string CloudBrowser_ErrorPanel_Header {
            get {
                return ResourceManager.GetString("CloudBrowser_ErrorPanel_Header", resourceCulture);
            }
        }

        public static string CloudBrowser_ErrorPanel_Network {
            get {
                return ResourceManager.GetString("CloudBrowser_ErrorPanel_Network", resourceCulture);
            }
        }

        public static string CloudBrowser_ErrorPanel_Permission {
            get {
                return ResourceManager.GetString("CloudBrowser_ErrorPanel_Permission", resourceCulture);
            }
        }

        public static string CloudBrowser_ErrorPanel_Unknown {
            get {
                return ResourceManager.GetString("CloudBrowser_ErrorPanel_Unknown", resourceCulture);
            }
        }

        public static string CloudBrowser_FileContextMenu_Copy {
            get {
                return ResourceManager.GetString("CloudBrowser_FileContextMenu_Copy", resourceCulture);
            }
        }

        public static string CloudBrowser_FileContextMenu_CopyFilePath {
            get {
                return ResourceManager.GetString("CloudBrowser_FileContextMenu_CopyFilePath", resourceCulture);
            }
        }

        public static string CloudBrowser_FileContextMenu_CopyFolderPath {
            get {
                return ResourceManager.GetString("CloudBrowser_FileContextMenu_CopyFolderPath", resourceCulture);
            }
        }

        public static string CloudBrowser_FileContextMenu_CreateEL {
            get {
                return ResourceManager.GetString("CloudBrowser_FileContextMenu_CreateEL", resourceCulture);
            }
        }

        public static string CloudBrowser_FileContextMenu_Delete {
            get {
                return ResourceManager.GetString("CloudBrowser_FileContextMenu_Delete", resourceCulture);
            }
        }

        public static string CloudBrowser_FileContextMenu_Download {
            get {
                return ResourceManager.GetString("CloudBrowser_FileContextMenu_Download", resourceCulture);
            }
        }

        public static string CloudBrowser_FileContextMenu_Move {
            get {
                return ResourceManager.GetString("CloudBrowser_FileContextMenu_Move", resourceCulture);
            }
        }

        public static string CloudBrowser_FileContextMenu_Open {
            get {
                return ResourceManager.GetString("CloudBrowser_FileContextMenu_Open", resourceCulture);
            }
        }

        public static string CloudBrowser_FileContextMenu_RemoveDrm {
            get {
                return ResourceManager.GetString("CloudBrowser_FileContextMenu_RemoveDrm", resourceCulture);
            }
        }

        public static string CloudBrowser_FileContextMenu_Rename {
            get {
                return ResourceManager.GetString("CloudBrowser_FileContextMenu_Rename", resourceCulture);
            }
        }

        public static string CloudBrowser_FileContextMenu_SeeVersions {
            get {
                return ResourceManager.GetString("CloudBrowser_FileContextMenu_SeeVersions", resourceCulture);
            }
        }

        public static string CloudBrowser_FileDelete_Confirm {
            get {
                return ResourceManager.GetString("CloudBrowser_FileDelete_Confirm", resourceCulture);
            }
        }

        public static string CloudBrowser_FileDelete_ConfirmMultiple {
            get {
                return ResourceManager.GetString("CloudBrowser_FileDelete_ConfirmMultiple", resourceCulture);
            }
        }

        public static string CloudBrowser_FileDelete_UnknownError {
            get {
                return ResourceManager.GetString("CloudBrowser_FileDelete_UnknownError", resourceCulture);
            }
        }

        public static string CloudBrowser_FileInfo_Modified {
            get {
                return ResourceManager.GetString("CloudBrowser_FileInfo_Modified", resourceCulture);
            }
        }

        public static string CloudBrowser_FileInfoLoadFailed {
            get {
                return ResourceManager.GetString("CloudBrowser_FileInfoLoadFailed", resourceCulture);
            }
        }

        public static string CloudBrowser_FileInfoLoading {
            get {
                return ResourceManager.GetString("CloudBrowser_FileInfoLoading", resourceCulture);
            }
        }

        public static string CloudBrowser_FileNotFoundInCloud_DownloadInstead {
            get {
                return ResourceManager.GetString("CloudBrowser_FileNotFoundInCloud_DownloadInstead", resourceCulture);
            }
        }

        public static string CloudBrowser_FileOpen_CannotFindFile {
            get {
                return ResourceManager.GetString("CloudBrowser_FileOpen_CannotFindFile", resourceCulture);
            }
        }

        public static string CloudBrowser_FileOpen_DrmNotReady {
            get {
                return ResourceManager.GetString("CloudBrowser_FileOpen_DrmNotReady", resourceCulture);
            }
        }

        public static string CloudBrowser_FileOpen_DrmPermissionSetting {
            get {
                return ResourceManager.GetString("CloudBrowser_FileOpen_DrmPermissionSetting", resourceCulture);
            }
        }

        public static string CloudBrowser_FileOpen_NoDefaultProgram {
            get {
                return ResourceManager.GetString("CloudBrowser_FileOpen_NoDefaultProgram", resourceCulture);
            }
        }

        public static string CloudBrowser_FileOpen_NoDefaultProgramEverywhere {
            get {
                return ResourceManager.GetString("CloudBrowser_FileOpen_NoDefaultProgramEverywhere", resourceCulture);
            }
        }

        public static string CloudBrowser_FileOpen_UnknownError {
            get {
                return ResourceManager.GetString("CloudBrowser_FileOpen_UnknownError", resourceCulture);
            }
        }

        public static string CloudBrowser_FileSave_CannotFindInCloud {
            get {
                return ResourceManager.GetString("CloudBrowser_FileSave_CannotFindInCloud", resourceCulture);
            }
        }

        public static string CloudBrowser_FileSave_SaveDialogHeader {
            get {
                return ResourceManager.GetString("CloudBrowser_FileSave_SaveDialogHeader", resourceCulture);
            }
        }

        public static string CloudBrowser_FileUpload_Drm_SyncOff {
            get {
                return ResourceManager.GetString("CloudBrowser_FileUpload_Drm_SyncOff", resourceCulture);
            }
        }

        public static string CloudBrowser_FolderDeleteNoPermission {
            get {
                return ResourceManager.GetString("CloudBrowser_FolderDeleteNoPermission", resourceCulture);
            }
        }

        public static string CloudBrowser_FolderDescription {
            get {
                return ResourceManager.GetString("CloudBrowser_FolderDescription", resourceCulture);
            }
        }

        public static string CloudBrowser_FolderUploadSingleAllowed {
            get {
                return ResourceManager.GetString("CloudBrowser_FolderUploadSingleAllowed", resourceCulture);
            }
        }

        public static string CloudBrowser_FolderWithSameNameExists {
            get {
                return ResourceManager.GetString("CloudBrowser_FolderWithSameNameExists", resourceCulture);
            }
        }

        public static string CloudBrowser_GridView {
            get {
                return ResourceManager.GetString("CloudBrowser_GridView", resourceCulture);
            }
        }

        public static string CloudBrowser_Header_Date {
            get {
                return ResourceManager.GetString("CloudBrowser_Header_Date", resourceCulture);
            }
        }

        public static string CloudBrowser_Header_Name {
            get {
                return ResourceManager.GetString("CloudBrowser_Header_Name", resourceCulture);
            }
        }

        public static string CloudBrowser_Header_Size {
            get {
                return ResourceManager.GetString("CloudBrowser_Header_Size", resourceCulture);
            }
        }

        public static string CloudBrowser_ImtesSelectedCount {
            get {
                return ResourceManager.GetString("CloudBrowser_ImtesSelectedCount", resourceCulture);
            }
        }

        public static string CloudBrowser_ListView {
            get {
                return ResourceManager.GetString("CloudBrowser_ListView", resourceCulture);
            }
        }

        public static string CloudBrowser_LoadingContent {
            get {
                return ResourceManager.GetString("CloudBrowser_LoadingContent", resourceCulture);
            }
        }

        public static string CloudBrowser_LoadingContentFailed {
            get {
                return ResourceManager.GetString("CloudBrowser_LoadingContentFailed", resourceCulture);
            }
        }

        public static string CloudBrowser_NewFolder_Tooltip {
            get {
                return ResourceManager.GetString("CloudBrowser_NewFolder_Tooltip", resourceCulture);
            }
        }

        public static string CloudBrowser_OpenInExplorer {
            get {
                return ResourceManager.GetString("CloudBrowser_OpenInExplorer", resourceCulture);
            }
        }

        public static string CloudBrowser_OpenNonExistentFolder {
            get {
                return ResourceManager.GetString("CloudBrowser_OpenNonExistentFolder", resourceCulture);
            }
        }

        public static string CloudBrowser_ReaderUpload {
            get {
                return ResourceManager.GetString("CloudBrowser_ReaderUpload", resourceCulture);
            }
        }

        public static string CloudBrowser_RenameFileFailed {
            get {
                return ResourceManager.GetString("CloudBrowser_RenameFileFailed", resourceCulture);
            }
        }

        public static string CloudBrowser_RenameFileFailedSameName {
            get {
                return ResourceManager.GetString("CloudBrowser_RenameFileFailedSameName", resourceCulture);
            }
        }

        public static string CloudBrowser_SelectedDirectory_DownloadButton {
            get {
                return ResourceManager.GetString("CloudBrowser_SelectedDirectory_DownloadButton", resourceCulture);
            }
        }

        public static string CloudBrowser_SelectedFile_DrmInfo {
            get {
                return ResourceManager.GetString("CloudBrowser_SelectedFile_DrmInfo", resourceCulture);
            }
        }

        public static string CloudBrowser_SelectedFile_FileIsNotShared {
            get {
                return ResourceManager.GetString("CloudBrowser_SelectedFile_FileIsNotShared", resourceCulture);
            }
        }

        public static string CloudBrowser_SelectedFile_FileIsShared {
            get {
                return ResourceManager.GetString("CloudBrowser_SelectedFile_FileIsShared", resourceCulture);
            }
        }

        public static string CloudBrowser_SelectedFile_LinkInfo {
            get {
                return ResourceManager.GetString("CloudBrowser_SelectedFile_LinkInfo", resourceCulture);
            }
        }

        public static string CloudBrowser_SelectedFile_LoadingShareInfo {
            get {
                return ResourceManager.GetString("CloudBrowser_SelectedFile_LoadingShareInfo", resourceCulture);
            }
        }

        public static string CloudBrowser_SelectedFile_LoadingVersionCount {
            get {
                return ResourceManager.GetString("CloudBrowser_SelectedFile_LoadingVersionCount", resourceCulture);
            }
        }

        public static string CloudBrowser_SelectedFile_VersionInfo {
            get {
                return ResourceManager.GetString("CloudBrowser_SelectedFile_VersionInfo", resourceCulture);
            }
        }

        public static string CloudBrowser_SelectiveSyncIgnoredFolderOpenError {
            get {
                return ResourceManager.GetString("CloudBrowser_SelectiveSyncIgnoredFolderOpenError", resourceCulture);
            }
        }

        public static string CloudBrowser_SyncThisTresor {
            get {
                return ResourceManager.GetString("CloudBrowser_SyncThisTresor", resourceCulture);
            }
        }

        public static string CloudBrowser_TooManyFilesError {
            get {
                return ResourceManager.GetString("CloudBrowser_TooManyFilesError", resourceCulture);
            }
        }

        public static string CloudBrowser_Upload {
            get {
                return ResourceManager.GetString("CloudBrowser_Upload", resourceCulture);
            }
        }

        public static string CloudBrowser_UploadConflict_ {
            get {
                return ResourceManager.GetString("CloudBrowser_UploadConflict_", resourceCulture);
            }
        }

        public static string CloudBrowser_UploadConflict_DirMatchesFile {
            get {
                return ResourceManager.GetString("CloudBrowser_UploadConflict_DirMatchesFile", resourceCulture);
            }
        }

        public static string CloudBrowser_UploadConflict_FileMatchesDir {
            get {
                return ResourceManager.GetString("CloudBrowser_UploadConflict_FileMatchesDir", resourceCulture);
            }
        }

        public static string CloudBrowser_UploadConflict_MatchingFiles {
            get {
                return ResourceManager.GetString("CloudBrowser_UploadConflict_MatchingFiles", resourceCulture);
            }
        }

        public static string CloudBrowser_UploadFiles {
            get {
                return ResourceManager.GetString("CloudBrowser_UploadFiles", resourceCulture);
            }
        }

        public static string CloudBrowser_UploadFolder {
            get {
                return ResourceManager.GetString("CloudBrowser_UploadFolder", resourceCulture);
            }
        }

        public static string CloudBrowser_VersionInfoForSelectedFile {
            get {
                return ResourceManager.GetString("CloudBrowser_VersionInfoForSelectedFile", resourceCulture);
            }
        }

        public static string CloudBrowser_VersionPlural {
            get {
                return ResourceManager.GetString("CloudBrowser_VersionPlural", resourceCulture);
            }
        }

        public static string CloudBrowser_VersionSingle {
            get {
                return ResourceManager.GetString("CloudBrowser_VersionSingle", resourceCulture);
            }
        }

        public static string CloudBrowser_ViewAs {
            get {
                return ResourceManager.GetString("CloudBrowser_ViewAs", resourceCulture);
            }
        }

        public static string Coachmarks_Step1_TresorDescription {
            get {
                return ResourceManager.GetString("Coachmarks_Step1_TresorDescription", resourceCulture);
            }
        }

        public static string Coachmarks_Step1_TresorHeader_Multi {
            get {
                return ResourceManager.GetString("Coachmarks_Step1_TresorHeader_Multi", resourceCulture);
            }
        }

        public static string Coachmarks_Step1_TresorHeader_Single {
            get {
                return ResourceManager.GetString("Coachmarks_Step1_TresorHeader_Single", resourceCulture);
            }
        }

        public static string Coachmarks_Step2_ShareDescription {
            get {
                return ResourceManager.GetString("Coachmarks_Step2_ShareDescription", resourceCulture);
            }
        }

        public static string Coachmarks_Step2_ShareHeader {
            get {
                return ResourceManager.GetString("Coachmarks_Step2_ShareHeader", resourceCulture);
            }
        }

        public static string Coachmarks_Step3_NewTresorDescription {
            get {
                return ResourceManager.GetString("Coachmarks_Step3_NewTresorDescription", resourceCulture);
            }
        }

        public static string Coachmarks_Step3_NewTresorHeader {
            get {
                return ResourceManager.GetString("Coachmarks_Step3_NewTresorHeader", resourceCulture);
            }
        }

        public static string Coachmarks_Step4_CloudBrowserDescription {
            get {
                return ResourceManager.GetString("Coachmarks_Step4_CloudBrowserDescription", resourceCulture);
            }
        }

        public static string Coachmarks_Step4_CloudBrowserHeader {
            get {
                return ResourceManager.GetString("Coachmarks_Step4_CloudBrowserHeader", resourceCulture);
            }
        }

        public static string Coachmarks_Step5_ShareFileDescription {
            get {
                return ResourceManager.GetString("Coachmarks_Step5_ShareFileDescription", resourceCulture);
            }
        }

        public static string Coachmarks_Step5_ShareFileHeader {
            get {
                return ResourceManager.GetString("Coachmarks_Step5_ShareFileHeader", resourceCulture);
            }
        }

        public static string Coachmarks_Step6_GamificationDescription {
            get {
                return ResourceManager.GetString("Coachmarks_Step6_GamificationDescription", resourceCulture);
            }
        }

        public static string Coachmarks_Step6_GamificationHeader {
            get {
                return ResourceManager.GetString("Coachmarks_Step6_GamificationHeader", resourceCulture);
            }
        }

        public static string Coachmarks_WelcomeButton {
            get {
                return ResourceManager.GetString("Coachmarks_WelcomeButton", resourceCulture);
            }
        }

        public static string Coachmarks_WelcomeDescription {
            get {
                return ResourceManager.GetString("Coachmarks_WelcomeDescription", resourceCulture);
            }
        }

        public static string Coachmarks_WelcomeHeader {
            get {
                return ResourceManager.GetString("Coachmarks_WelcomeHeader", resourceCulture);
            }
        }

        public static string Consts_PaswordHintFull {
            get {
                return ResourceManager.GetString("Consts_PaswordHintFull", resourceCulture);
            }
        }

        public static string CreditCardExpiration_ExpireButton {
            get {
                return ResourceManager.GetString("CreditCardExpiration_ExpireButton", resourceCulture);
            }
        }

        public static string CreditCardExpiration_ExpiredText {
            get {
                return ResourceManager.GetString("CreditCardExpiration_ExpiredText", resourceCulture);
            }
        }
    }
}
