namespace WinGuiV4.Properties {
    public partial class Resources {
        
        public static string EncryptedLinkErrorMessage_EarlyCheck_Unknown {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_Unknown", resourceCulture);
            }
        }
        
        public static string EncryptedLinkErrorMessage_EarlyCheck_UnknownDesc {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_UnknownDesc", resourceCulture);
            }
        }
        
        public static string EncryptedLinkErrorMessage_Limit {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_Limit", resourceCulture);
            }
        }
        
        public static string EncryptedLinkErrorMessage_LimitDesc {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_LimitDesc", resourceCulture);
            }
        }
        
        public static string EncryptedLinkErrorMessage_LimitUpgrade {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_LimitUpgrade", resourceCulture);
            }
        }
        
        public static string EncryptedLinkErrorMessage_Policy {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_Policy", resourceCulture);
            }
        }
        
        public static string EncryptedLinkErrorMessage_PolicyDesc {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_PolicyDesc", resourceCulture);
            }
        }
        
        public static string EncryptedLinkErrorMessage_UploadFailed {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_UploadFailed", resourceCulture);
            }
        }
        
        public static string EncryptedLinkErrorMessage_UploadFailedBig {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_UploadFailedBig", resourceCulture);
            }
        }
        
        public static string EncryptedLinkErrorMessage_UploadFailedNet {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_UploadFailedNet", resourceCulture);
            }
        }
        
        public static string EncryptedLinkErrorMessage_UploadFailedOpen {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_UploadFailedOpen", resourceCulture);
            }
        }
        
        public static string EncryptedLinkErrorMessage_UploadFailedUnknown {
            get {
                return ResourceManager.GetString("EncryptedLinkErrorMessage_UploadFailedUnknown", resourceCulture);
            }
        }
        
        public static string Enum_Role_Editor {
            get {
                return ResourceManager.GetString("Enum_Role_Editor", resourceCulture);
            }
        }
        
        public static string Enum_Role_Manager {
            get {
                return ResourceManager.GetString("Enum_Role_Manager", resourceCulture);
            }
        }
        
        public static string Enum_Role_Owner {
            get {
                return ResourceManager.GetString("Enum_Role_Owner", resourceCulture);
            }
        }
        
        public static string Enum_Role_Reader {
            get {
                return ResourceManager.GetString("Enum_Role_Reader", resourceCulture);
            }
        }
        
        public static string Enum_Role_Unknown {
            get {
                return ResourceManager.GetString("Enum_Role_Unknown", resourceCulture);
            }
        }
        
        public static string EnumSort_name {
            get {
                return ResourceManager.GetString("EnumSort_name", resourceCulture);
            }
        }
        
        public static string EnumSort_owner {
            get {
                return ResourceManager.GetString("EnumSort_owner", resourceCulture);
            }
        }
        
        public static string EnumSortUser_email {
            get {
                return ResourceManager.GetString("EnumSortUser_email", resourceCulture);
            }
        }
        
        public static string EnumSortUser_name {
            get {
                return ResourceManager.GetString("EnumSortUser_name", resourceCulture);
            }
        }
        
        public static string EnumSortUser_tresors {
            get {
                return ResourceManager.GetString("EnumSortUser_tresors", resourceCulture);
            }
        }
        
        public static string Error_OperationNotSupported {
            get {
                return ResourceManager.GetString("Error_OperationNotSupported", resourceCulture);
            }
        }
        
        public static string FeatureLimit_BalloonTitle {
            get {
                return ResourceManager.GetString("FeatureLimit_BalloonTitle", resourceCulture);
            }
        }
        
        public static string FeatureLimit_Storage {
            get {
                return ResourceManager.GetString("FeatureLimit_Storage", resourceCulture);
            }
        }
        
        public static string FeatureLimit_StorageBalloonBody {
            get {
                return ResourceManager.GetString("FeatureLimit_StorageBalloonBody", resourceCulture);
            }
        }
        
        public static string FeatureLimit_StorageBalloonBody_Business {
            get {
                return ResourceManager.GetString("FeatureLimit_StorageBalloonBody_Business", resourceCulture);
            }
        }
        
        public static string FeatureLimit_StorageDesc {
            get {
                return ResourceManager.GetString("FeatureLimit_StorageDesc", resourceCulture);
            }
        }
        
        public static string FeatureLimit_TresorBalloonBody {
            get {
                return ResourceManager.GetString("FeatureLimit_TresorBalloonBody", resourceCulture);
            }
        }
        
        public static string FeatureLimit_TresorBalloonBody_Business {
            get {
                return ResourceManager.GetString("FeatureLimit_TresorBalloonBody_Business", resourceCulture);
            }
        }
        
        public static string FeatureLimit_TresorLimit {
            get {
                return ResourceManager.GetString("FeatureLimit_TresorLimit", resourceCulture);
            }
        }
        
        public static string FileSearch_CompleteResults {
            get {
                return ResourceManager.GetString("FileSearch_CompleteResults", resourceCulture);
            }
        }
        
        public static string FileSearch_IncompleteResults {
            get {
                return ResourceManager.GetString("FileSearch_IncompleteResults", resourceCulture);
            }
        }
        
        public static string FileSearch_IncompleteResultsInfo {
            get {
                return ResourceManager.GetString("FileSearch_IncompleteResultsInfo", resourceCulture);
            }
        }
        
        public static string FileSearch_ListSeparatorSearchResults {
            get {
                return ResourceManager.GetString("FileSearch_ListSeparatorSearchResults", resourceCulture);
            }
        }
        
        public static string FileSearch_ListSeparatorTresors {
            get {
                return ResourceManager.GetString("FileSearch_ListSeparatorTresors", resourceCulture);
            }
        }
        
        public static string FileSearch_NoResultsForQuery {
            get {
                return ResourceManager.GetString("FileSearch_NoResultsForQuery", resourceCulture);
            }
        }
        
        public static string FileSearch_SearchError {
            get {
                return ResourceManager.GetString("FileSearch_SearchError", resourceCulture);
            }
        }
        
        public static string FileSearchResult_EncryptedLinkInfo {
            get {
                return ResourceManager.GetString("FileSearchResult_EncryptedLinkInfo", resourceCulture);
            }
        }
        
        public static string FileSearchResult_Save {
            get {
                return ResourceManager.GetString("FileSearchResult_Save", resourceCulture);
            }
        }
        
        public static string FileSearchResult_SaveInfo {
            get {
                return ResourceManager.GetString("FileSearchResult_SaveInfo", resourceCulture);
            }
        }
        
        public static string FilesInError_Colliding {
            get {
                return ResourceManager.GetString("FilesInError_Colliding", resourceCulture);
            }
        }
        
        public static string FilesInError_CollidingDesc {
            get {
                return ResourceManager.GetString("FilesInError_CollidingDesc", resourceCulture);
            }
        }
        
        public static string FilesInError_DiskFull {
            get {
                return ResourceManager.GetString("FilesInError_DiskFull", resourceCulture);
            }
        }
        
        public static string FilesInError_DiskFullDesc {
            get {
                return ResourceManager.GetString("FilesInError_DiskFullDesc", resourceCulture);
            }
        }
        
        public static string FilesInError_ErrorCount {
            get {
                return ResourceManager.GetString("FilesInError_ErrorCount", resourceCulture);
            }
        }
        
        public static string FilesInError_FileOpen {
            get {
                return ResourceManager.GetString("FilesInError_FileOpen", resourceCulture);
            }
        }
        
        public static string FilesInError_FileOpenDesc {
            get {
                return ResourceManager.GetString("FilesInError_FileOpenDesc", resourceCulture);
            }
        }
        
        public static string FilesInError_FileSize {
            get {
                return ResourceManager.GetString("FilesInError_FileSize", resourceCulture);
            }
        }
        
        public static string FilesInError_FileSizeBalloonHeader {
            get {
                return ResourceManager.GetString("FilesInError_FileSizeBalloonHeader", resourceCulture);
            }
        }
        
        public static string FilesInError_FileSizeBalloonText {
            get {
                return ResourceManager.GetString("FilesInError_FileSizeBalloonText", resourceCulture);
            }
        }
        
        public static string FilesInError_FileSizeDesc1 {
            get {
                return ResourceManager.GetString("FilesInError_FileSizeDesc1", resourceCulture);
            }
        }
        
        public static string FilesInError_FileSizeDesc2 {
            get {
                return ResourceManager.GetString("FilesInError_FileSizeDesc2", resourceCulture);
            }
        }
        
        public static string FilesInError_FileSizeUpgrade {
            get {
                return ResourceManager.GetString("FilesInError_FileSizeUpgrade", resourceCulture);
            }
        }
        
        public static string FilesInError_InvalidFilePath {
            get {
                return ResourceManager.GetString("FilesInError_InvalidFilePath", resourceCulture);
            }
        }
        
        public static string FilesInError_InvalidFilePathDesc {
            get {
                return ResourceManager.GetString("FilesInError_InvalidFilePathDesc", resourceCulture);
            }
        }
        
        public static string FilesInError_MoreOccurences {
            get {
                return ResourceManager.GetString("FilesInError_MoreOccurences", resourceCulture);
            }
        }
        
        public static string FilesInError_NetworkDrive {
            get {
                return ResourceManager.GetString("FilesInError_NetworkDrive", resourceCulture);
            }
        }
        
        public static string FilesInError_NetworkDriveDesc {
            get {
                return ResourceManager.GetString("FilesInError_NetworkDriveDesc", resourceCulture);
            }
        }
        
        public static string FilesInError_PathLost {
            get {
                return ResourceManager.GetString("FilesInError_PathLost", resourceCulture);
            }
        }
        
        public static string FilesInError_PathLostDesc {
            get {
                return ResourceManager.GetString("FilesInError_PathLostDesc", resourceCulture);
            }
        }
        
        public static string FilesInError_Permission {
            get {
                return ResourceManager.GetString("FilesInError_Permission", resourceCulture);
            }
        }
        
        public static string FilesInError_PermissionDesc {
            get {
                return ResourceManager.GetString("FilesInError_PermissionDesc", resourceCulture);
            }
        }
        
        public static string FilesInError_Storage {
            get {
                return ResourceManager.GetString("FilesInError_Storage", resourceCulture);
            }
        }
        
        public static string FilesInError_StorageDesc {
            get {
                return ResourceManager.GetString("FilesInError_StorageDesc", resourceCulture);
            }
        }
        
        public static string FilesInError_UltraUnknownDesc {
            get {
                return ResourceManager.GetString("FilesInError_UltraUnknownDesc", resourceCulture);
            }
        }
        
        public static string FilesInError_Unknown {
            get {
                return ResourceManager.GetString("FilesInError_Unknown", resourceCulture);
            }
        }
        
        public static string FilesInError_UnknownDesc {
            get {
                return ResourceManager.GetString("FilesInError_UnknownDesc", resourceCulture);
            }
        }
        
        public static string FolderCreator_FolderNameCanNotBeEmpty {
            get {
                return ResourceManager.GetString("FolderCreator_FolderNameCanNotBeEmpty", resourceCulture);
            }
        }
        
        public static string FolderCreator_Header {
            get {
                return ResourceManager.GetString("FolderCreator_Header", resourceCulture);
            }
        }
        
        public static string FolderCreator_NameEmptyState {
            get {
                return ResourceManager.GetString("FolderCreator_NameEmptyState", resourceCulture);
            }
        }
        
        public static string FolderCreator_NameHint {
            get {
                return ResourceManager.GetString("FolderCreator_NameHint", resourceCulture);
            }
        }
        
        public static string FolderCreator_Title {
            get {
                return ResourceManager.GetString("FolderCreator_Title", resourceCulture);
            }
        }
        
        public static string FolderName_EndsWithADotCharacter {
            get {
                return ResourceManager.GetString("FolderName_EndsWithADotCharacter", resourceCulture);
            }
        }
        
        public static string General_ItemsFiltered {
            get {
                return ResourceManager.GetString("General_ItemsFiltered", resourceCulture);
            }
        }
        
        public static string General_LoggingOut {
            get {
                return ResourceManager.GetString("General_LoggingOut", resourceCulture);
            }
        }
        
        public static string GeneralPopup_SeeLinksInAction {
            get {
                return ResourceManager.GetString("GeneralPopup_SeeLinksInAction", resourceCulture);
            }
        }
        
        public static string GeneralPopup_Title {
            get {
                return ResourceManager.GetString("GeneralPopup_Title", resourceCulture);
            }
        }
        
        public static string Global_AfterAuthSessionUnstable {
            get {
                return ResourceManager.GetString("Global_AfterAuthSessionUnstable", resourceCulture);
            }
        }
        
        public static string Global_AllFilesUpToDate {
            get {
                return ResourceManager.GetString("Global_AllFilesUpToDate", resourceCulture);
            }
        }
        
        public static string Global_CurrentVersionUnsupported_Updating {
            get {
                return ResourceManager.GetString("Global_CurrentVersionUnsupported_Updating", resourceCulture);
            }
        }
        
        public static string Global_Indexing {
            get {
                return ResourceManager.GetString("Global_Indexing", resourceCulture);
            }
        }
        
        public static string Global_ShutdownStillSyncing {
            get {
                return ResourceManager.GetString("Global_ShutdownStillSyncing", resourceCulture);
            }
        }
        
        public static string Global_ShutdownStillSyncingDescription {
            get {
                return ResourceManager.GetString("Global_ShutdownStillSyncingDescription", resourceCulture);
            }
        }
        
        public static string Global_SyncNoTresorsConnected {
            get {
                return ResourceManager.GetString("Global_SyncNoTresorsConnected", resourceCulture);
            }
        }
        
        public static string Global_SyncPaused {
            get {
                return ResourceManager.GetString("Global_SyncPaused", resourceCulture);
            }
        }
        
        public static string Global_SyncPreparing {
            get {
                return ResourceManager.GetString("Global_SyncPreparing", resourceCulture);
            }
        }
        
        public static string Global_SyncWaiting {
            get {
                return ResourceManager.GetString("Global_SyncWaiting", resourceCulture);
            }
        }
        
        public static string Invitation_AcceptFailed {
            get {
                return ResourceManager.GetString("Invitation_AcceptFailed", resourceCulture);
            }
        }
        
        public static string Invitation_AcceptFailed_StorageLimit {
            get {
                return ResourceManager.GetString("Invitation_AcceptFailed_StorageLimit", resourceCulture);
            }
        }
        
        public static string Invitation_AcceptFailed_TresorLimit {
            get {
                return ResourceManager.GetString("Invitation_AcceptFailed_TresorLimit", resourceCulture);
            }
        }
        
        public static string Invitation_AddMessagePre {
            get {
                return ResourceManager.GetString("Invitation_AddMessagePre", resourceCulture);
            }
        }
        
        public static string Invitation_AddMessageText {
            get {
                return ResourceManager.GetString("Invitation_AddMessageText", resourceCulture);
            }
        }
        
        public static string Invitation_BalloonBody {
            get {
                return ResourceManager.GetString("Invitation_BalloonBody", resourceCulture);
            }
        }
        
        public static string Invitation_BalloonHeader {
            get {
                return ResourceManager.GetString("Invitation_BalloonHeader", resourceCulture);
            }
        }
        
        public static string Invitation_CannotAcceptOrDecline {
            get {
                return ResourceManager.GetString("Invitation_CannotAcceptOrDecline", resourceCulture);
            }
        }
        
        public static string Invitation_DeclineConfirm {
            get {
                return ResourceManager.GetString("Invitation_DeclineConfirm", resourceCulture);
            }
        }
        
        public static string Invitation_DeclineConfirmButton {
            get {
                return ResourceManager.GetString("Invitation_DeclineConfirmButton", resourceCulture);
            }
        }
        
        public static string Invitation_DeclineConfirmCancel {
            get {
                return ResourceManager.GetString("Invitation_DeclineConfirmCancel", resourceCulture);
            }
        }
        
        public static string Invitation_DeclineFailed {
            get {
                return ResourceManager.GetString("Invitation_DeclineFailed", resourceCulture);
            }
        }
        
        public static string Invitation_EditorDescription {
            get {
                return ResourceManager.GetString("Invitation_EditorDescription", resourceCulture);
            }
        }
        
        public static string Invitation_EmailFieldEmptyState {
            get {
                return ResourceManager.GetString("Invitation_EmailFieldEmptyState", resourceCulture);
            }
        }
        
        public static string Invitation_EmailText {
            get {
                return ResourceManager.GetString("Invitation_EmailText", resourceCulture);
            }
        }
        
        public static string Invitation_EmptyInviteField {
            get {
                return ResourceManager.GetString("Invitation_EmptyInviteField", resourceCulture);
            }
        }
        
        public static string Invitation_FailedToInviteSomeUsers {
            get {
                return ResourceManager.GetString("Invitation_FailedToInviteSomeUsers", resourceCulture);
            }
        }
        
        public static string Invitation_Header {
            get {
                return ResourceManager.GetString("Invitation_Header", resourceCulture);
            }
        }
        
        public static string Invitation_InviteLink {
            get {
                return ResourceManager.GetString("Invitation_InviteLink", resourceCulture);
            }
        }
        
        public static string Invitation_Inviting {
            get {
                return ResourceManager.GetString("Invitation_Inviting", resourceCulture);
            }
        }
        
        public static string Invitation_ManagerDescription {
            get {
                return ResourceManager.GetString("Invitation_ManagerDescription", resourceCulture);
            }
        }
        
        public static string Invitation_OwnerDescription {
            get {
                return ResourceManager.GetString("Invitation_OwnerDescription", resourceCulture);
            }
        }
        
        public static string Invitation_Recipients {
            get {
                return ResourceManager.GetString("Invitation_Recipients", resourceCulture);
            }
        }
        
        public static string Invitation_Remove {
            get {
                return ResourceManager.GetString("Invitation_Remove", resourceCulture);
            }
        }
        
        public static string Invitation_SendOkay {
            get {
                return ResourceManager.GetString("Invitation_SendOkay", resourceCulture);
            }
        }
        
        public static string Invitation_Title {
            get {
                return ResourceManager.GetString("Invitation_Title", resourceCulture);
            }
        }
        
        public static string Invitation_ViewerDescription {
            get {
                return ResourceManager.GetString("Invitation_ViewerDescription", resourceCulture);
            }
        }
        
        public static string InvitationLink_Cancel {
            get {
                return ResourceManager.GetString("InvitationLink_Cancel", resourceCulture);
            }
        }
        
        public static string InvitationLink_CloseText {
            get {
                return ResourceManager.GetString("InvitationLink_CloseText", resourceCulture);
            }
        }
        
        public static string InvitationLink_Copied {
            get {
                return ResourceManager.GetString("InvitationLink_Copied", resourceCulture);
            }
        }
        
        public static string InvitationLink_Creating {
            get {
                return ResourceManager.GetString("InvitationLink_Creating", resourceCulture);
            }
        }
        
        public static string InvitationLink_Creation {
            get {
                return ResourceManager.GetString("InvitationLink_Creation", resourceCulture);
            }
        }
        
        public static string InvitationLink_DomainEmptyState {
            get {
                return ResourceManager.GetString("InvitationLink_DomainEmptyState", resourceCulture);
            }
        }
        
        public static string InvitationLink_DomainInvalid {
            get {
                return ResourceManager.GetString("InvitationLink_DomainInvalid", resourceCulture);
            }
        }
        
        public static string InvitationLink_DomainInvalidBody {
            get {
                return ResourceManager.GetString("InvitationLink_DomainInvalidBody", resourceCulture);
            }
        }
        
        public static string InvitationLink_DomainRestrictionWhenCreating {
            get {
                return ResourceManager.GetString("InvitationLink_DomainRestrictionWhenCreating", resourceCulture);
            }
        }
        
        public static string InvitationLink_Done {
            get {
                return ResourceManager.GetString("InvitationLink_Done", resourceCulture);
            }
        }
        
        public static string InvitationLink_Editor {
            get {
                return ResourceManager.GetString("InvitationLink_Editor", resourceCulture);
            }
        }
        
        public static string InvitationLink_EmailPlaceholder {
            get {
                return ResourceManager.GetString("InvitationLink_EmailPlaceholder", resourceCulture);
            }
        }
        
        public static string InvitationLink_EmailSubject {
            get {
                return ResourceManager.GetString("InvitationLink_EmailSubject", resourceCulture);
            }
        }
        
        public static string InvitationLink_Expired {
            get {
                return ResourceManager.GetString("InvitationLink_Expired", resourceCulture);
            }
        }
        
        public static string InvitationLink_ExtraOptions1 {
            get {
                return ResourceManager.GetString("InvitationLink_ExtraOptions1", resourceCulture);
            }
        }
        
        public static string InvitationLink_ExtraOptions2 {
            get {
                return ResourceManager.GetString("InvitationLink_ExtraOptions2", resourceCulture);
            }
        }
        
        public static string InvitationLink_FailedToCreate {
            get {
                return ResourceManager.GetString("InvitationLink_FailedToCreate", resourceCulture);
            }
        }
        
        public static string InvitationLink_FailedToModify {
            get {
                return ResourceManager.GetString("InvitationLink_FailedToModify", resourceCulture);
            }
        }
        
        public static string InvitationLink_Generating {
            get {
                return ResourceManager.GetString("InvitationLink_Generating", resourceCulture);
            }
        }
        
        public static string InvitationLink_Header {
            get {
                return ResourceManager.GetString("InvitationLink_Header", resourceCulture);
            }
        }
        
        public static string InvitationLink_InvitationDomain {
            get {
                return ResourceManager.GetString("InvitationLink_InvitationDomain", resourceCulture);
            }
        }
        
        public static string InvitationLink_InvitationType {
            get {
                return ResourceManager.GetString("InvitationLink_InvitationType", resourceCulture);
            }
        }
        
        public static string InvitationLink_InvitedUserCount {
            get {
                return ResourceManager.GetString("InvitationLink_InvitedUserCount", resourceCulture);
            }
        }
        
        public static string InvitationLink_InvitedUsersPreText {
            get {
                return ResourceManager.GetString("InvitationLink_InvitedUsersPreText", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkCopied {
            get {
                return ResourceManager.GetString("InvitationLink_LinkCopied", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkCreationFailed {
            get {
                return ResourceManager.GetString("InvitationLink_LinkCreationFailed", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkDomain {
            get {
                return ResourceManager.GetString("InvitationLink_LinkDomain", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkExpired {
            get {
                return ResourceManager.GetString("InvitationLink_LinkExpired", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkExpires {
            get {
                return ResourceManager.GetString("InvitationLink_LinkExpires", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkIsRemoved {
            get {
                return ResourceManager.GetString("InvitationLink_LinkIsRemoved", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkPrefix {
            get {
                return ResourceManager.GetString("InvitationLink_LinkPrefix", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkPreText {
            get {
                return ResourceManager.GetString("InvitationLink_LinkPreText", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkRevoked {
            get {
                return ResourceManager.GetString("InvitationLink_LinkRevoked", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkUnavailable {
            get {
                return ResourceManager.GetString("InvitationLink_LinkUnavailable", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkUrl {
            get {
                return ResourceManager.GetString("InvitationLink_LinkUrl", resourceCulture);
            }
        }
        
        public static string InvitationLink_LinkUserCount {
            get {
                return ResourceManager.GetString("InvitationLink_LinkUserCount", resourceCulture);
            }
        }
        
        public static string InvitationLink_Manager {
            get {
                return ResourceManager.GetString("InvitationLink_Manager", resourceCulture);
            }
        }
        
        public static string InvitationLink_ModifyHeader {
            get {
                return ResourceManager.GetString("InvitationLink_ModifyHeader", resourceCulture);
            }
        }
        
        public static string InvitationLink_Modifying {
            get {
                return ResourceManager.GetString("InvitationLink_Modifying", resourceCulture);
            }
        }
        
        public static string InvitationLink_NotSupported {
            get {
                return ResourceManager.GetString("InvitationLink_NotSupported", resourceCulture);
            }
        }
        
        public static string InvitationLink_OkayText {
            get {
                return ResourceManager.GetString("InvitationLink_OkayText", resourceCulture);
            }
        }
        
        public static string InvitationLink_PermissionHeader {
            get {
                return ResourceManager.GetString("InvitationLink_PermissionHeader", resourceCulture);
            }
        }
        
        public static string InvitationLink_Reader {
            get {
                return ResourceManager.GetString("InvitationLink_Reader", resourceCulture);
            }
        }
        
        public static string InvitationLink_RemoveConfirm {
            get {
                return ResourceManager.GetString("InvitationLink_RemoveConfirm", resourceCulture);
            }
        }
        
        public static string InvitationLink_RevokeConfirm {
            get {
                return ResourceManager.GetString("InvitationLink_RevokeConfirm", resourceCulture);
            }
        }
        
        public static string InvitationLink_RevokeFailed {
            get {
                return ResourceManager.GetString("InvitationLink_RevokeFailed", resourceCulture);
            }
        }
        
        public static string InvitationLink_SendEmailSubject {
            get {
                return ResourceManager.GetString("InvitationLink_SendEmailSubject", resourceCulture);
            }
        }
        
        public static string InvitationLink_UserCount {
            get {
                return ResourceManager.GetString("InvitationLink_UserCount", resourceCulture);
            }
        }
        
        public static string InvitationNotification_AlreadyDeclined {
            get {
                return ResourceManager.GetString("InvitationNotification_AlreadyDeclined", resourceCulture);
            }
        }
        
        public static string InvitationNotification_AlreadyMember {
            get {
                return ResourceManager.GetString("InvitationNotification_AlreadyMember", resourceCulture);
            }
        }
        
        public static string InvitationNotification_Expired {
            get {
                return ResourceManager.GetString("InvitationNotification_Expired", resourceCulture);
            }
        }
        
        public static string InvitationNotification_ExpiredReqNew {
            get {
                return ResourceManager.GetString("InvitationNotification_ExpiredReqNew", resourceCulture);
            }
        }
        
        public static string InvitationNotification_InitLeft {
            get {
                return ResourceManager.GetString("InvitationNotification_InitLeft", resourceCulture);
            }
        }
        
        public static string InvitationNotification_InvAlreadyMember {
            get {
                return ResourceManager.GetString("InvitationNotification_InvAlreadyMember", resourceCulture);
            }
        }
        
        public static string InvitationNotification_InvDeclined {
            get {
                return ResourceManager.GetString("InvitationNotification_InvDeclined", resourceCulture);
            }
        }
        
        public static string InvitationNotification_InvDeleted {
            get {
                return ResourceManager.GetString("InvitationNotification_InvDeleted", resourceCulture);
            }
        }
        
        public static string InvitationNotification_InvitDecl {
            get {
                return ResourceManager.GetString("InvitationNotification_InvitDecl", resourceCulture);
            }
        }
        
        public static string InvitationNotification_InvitDelet {
            get {
                return ResourceManager.GetString("InvitationNotification_InvitDelet", resourceCulture);
            }
        }
        
        public static string InvitationNotification_InvPermission {
            get {
                return ResourceManager.GetString("InvitationNotification_InvPermission", resourceCulture);
            }
        }
        
        public static string InvitationNotification_Unknown {
            get {
                return ResourceManager.GetString("InvitationNotification_Unknown", resourceCulture);
            }
        }
        
        public static string InvitationTresor_Expired {
            get {
                return ResourceManager.GetString("InvitationTresor_Expired", resourceCulture);
            }
        }
        
        public static string InvitationTresor_Revoked {
            get {
                return ResourceManager.GetString("InvitationTresor_Revoked", resourceCulture);
            }
        }
        
        public static string InviteMembers_NotAdded {
            get {
                return ResourceManager.GetString("InviteMembers_NotAdded", resourceCulture);
            }
        }
        
        public static string Language_ChangeDetected {
            get {
                return ResourceManager.GetString("Language_ChangeDetected", resourceCulture);
            }
        }
        
        public static string Language_ChangeDetectedApply {
            get {
                return ResourceManager.GetString("Language_ChangeDetectedApply", resourceCulture);
            }
        }
        
        public static string Link_EmptyStateDescription {
            get {
                return ResourceManager.GetString("Link_EmptyStateDescription", resourceCulture);
            }
        }
        
        public static string Link_EmptyStateHeader {
            get {
                return ResourceManager.GetString("Link_EmptyStateHeader", resourceCulture);
            }
        }
        
        public static string LinkCopyFailed_Description {
            get {
                return ResourceManager.GetString("LinkCopyFailed_Description", resourceCulture);
            }
        }
        
        public static string LinkCopyFailed_Header {
            get {
                return ResourceManager.GetString("LinkCopyFailed_Header", resourceCulture);
            }
        }
        
        public static string Links_CreatedHeader {
            get {
                return ResourceManager.GetString("Links_CreatedHeader", resourceCulture);
            }
        }
        
        public static string Links_DownloadsHeader {
            get {
                return ResourceManager.GetString("Links_DownloadsHeader", resourceCulture);
            }
        }
        
        public static string Links_EmptyStateButton {
            get {
                return ResourceManager.GetString("Links_EmptyStateButton", resourceCulture);
            }
        }
        
        public static string Links_ExpiryHeader {
            get {
                return ResourceManager.GetString("Links_ExpiryHeader", resourceCulture);
            }
        }
        
        public static string Links_FileHeader {
            get {
                return ResourceManager.GetString("Links_FileHeader", resourceCulture);
            }
        }
        
        public static string Links_GlobalInfoPart1 {
            get {
                return ResourceManager.GetString("Links_GlobalInfoPart1", resourceCulture);
            }
        }
        
        public static string Links_GlobalInfoPart2 {
            get {
                return ResourceManager.GetString("Links_GlobalInfoPart2", resourceCulture);
            }
        }
        
        public static string Links_LinkHeader {
            get {
                return ResourceManager.GetString("Links_LinkHeader", resourceCulture);
            }
        }
        
        public static string Links_TabHeader {
            get {
                return ResourceManager.GetString("Links_TabHeader", resourceCulture);
            }
        }
        
        public static string LinkViewModel_ExpirationDateText_Unlimited {
            get {
                return ResourceManager.GetString("LinkViewModel_ExpirationDateText_Unlimited", resourceCulture);
            }
        }
        
        public static string LiveLink_EmptyPasswordModification {
            get {
                return ResourceManager.GetString("LiveLink_EmptyPasswordModification", resourceCulture);
            }
        }
        
        public static string LL_ActivateButton {
            get {
                return ResourceManager.GetString("LL_ActivateButton", resourceCulture);
            }
        }
        
        public static string LL_ActivateLinkTooltip {
            get {
                return ResourceManager.GetString("LL_ActivateLinkTooltip", resourceCulture);
            }
        }
        
        public static string LL_CannotCreateTresorLinksPermission {
            get {
                return ResourceManager.GetString("LL_CannotCreateTresorLinksPermission", resourceCulture);
            }
        }
        
        public static string LL_CannotCreateTresorLinksSubscription {
            get {
                return ResourceManager.GetString("LL_CannotCreateTresorLinksSubscription", resourceCulture);
            }
        }
        
        public static string LL_CreatedbyHeader {
            get {
                return ResourceManager.GetString("LL_CreatedbyHeader", resourceCulture);
            }
        }
        
        public static string LL_CreateFileLinkHeader {
            get {
                return ResourceManager.GetString("LL_CreateFileLinkHeader", resourceCulture);
            }
        }
        
        public static string LL_CreateFileLinkHeader_Activating {
            get {
                return ResourceManager.GetString("LL_CreateFileLinkHeader_Activating", resourceCulture);
            }
        }
    }
}
