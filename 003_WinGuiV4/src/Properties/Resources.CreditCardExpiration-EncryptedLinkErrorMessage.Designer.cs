namespace WinGuiV4.Properties {

	    public partial class Resources {

		    public static string CreditCardExpiration_ExpiredTextWithoutTheCancellationDate {
			        get {
				            return ResourceManager.GetString("CreditCardExpiration_ExpiredTextWithoutTheCancellationDate", resourceCulture);
			        }
		    }
		    
		    public static string CreditCardExpiration_FailedPayment {
			        get {
				            return ResourceManager.GetString("CreditCardExpiration_FailedPayment", resourceCulture);
			        }
		    }
		    
		    public static string CreditCardExpiration_WillExpireThisMonth {
			        get {
				            return ResourceManager.GetString("CreditCardExpiration_WillExpireThisMonth", resourceCulture);
			        }
		    }
		    
		    public static string DateTime_Future {
			        get {
				            return ResourceManager.GetString("DateTime_Future", resourceCulture);
			        }
		    }
		    
		    public static string DateTime_TheDayBeforeYesterday {
			        get {
				            return ResourceManager.GetString("DateTime_TheDayBeforeYesterday", resourceCulture);
			        }
		    }
		    
		    public static string DateTime_Today {
			        get {
				            return ResourceManager.GetString("DateTime_Today", resourceCulture);
			        }
		    }
		    
		    public static string DateTime_Tomorrow {
			        get {
				            return ResourceManager.GetString("DateTime_Tomorrow", resourceCulture);
			        }
		    }
		    
		    public static string DateTime_Unknow {
			        get {
				            return ResourceManager.GetString("DateTime_Unknow", resourceCulture);
			        }
		    }
		    
		    public static string DateTime_Yesterday {
			        get {
				            return ResourceManager.GetString("DateTime_Yesterday", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Added {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Added", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_AddedHeader {
			        get {
				            return ResourceManager.GetString("DesktopNotification_AddedHeader", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_AddedTo {
			        get {
				            return ResourceManager.GetString("DesktopNotification_AddedTo", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_FileAdded {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_FileAdded", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_FileDeleted {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_FileDeleted", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_FilesAdded {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_FilesAdded", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_FilesAdded_MoreTresors {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_FilesAdded_MoreTresors", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_FilesDeleted {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_FilesDeleted", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_FilesDeleted_MoreTresors {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_FilesDeleted_MoreTresors", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_FilesUpdated {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_FilesUpdated", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_FilesUpdated_MoreTresors {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_FilesUpdated_MoreTresors", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_FileUpdated {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_FileUpdated", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_Mixed_FilesAddedDeleted {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_Mixed_FilesAddedDeleted", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_Mixed_FilesAddedDeleted_MoreTresors {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_Mixed_FilesAddedDeleted_MoreTresors", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_Mixed_FilesAddedUpdated {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_Mixed_FilesAddedUpdated", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_Mixed_FilesAddedUpdated_MoreTresors {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_Mixed_FilesAddedUpdated_MoreTresors", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_Mixed_FilesAddedUpdatedDeleted {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_Mixed_FilesAddedUpdatedDeleted", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_Mixed_FilesAddedUpdatedDeleted_MoreTresors {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_Mixed_FilesAddedUpdatedDeleted_MoreTresors", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_Mixed_FilesUpdatedDeleted {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_Mixed_FilesUpdatedDeleted", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Body_Mixed_FilesUpdatedDeleted_MoreTresors {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Body_Mixed_FilesUpdatedDeleted_MoreTresors", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_ClickToView {
			        get {
				            return ResourceManager.GetString("DesktopNotification_ClickToView", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Deleted {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Deleted", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_DeletedHeader {
			        get {
				            return ResourceManager.GetString("DesktopNotification_DeletedHeader", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_File {
			        get {
				            return ResourceManager.GetString("DesktopNotification_File", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_FileMultiple {
			        get {
				            return ResourceManager.GetString("DesktopNotification_FileMultiple", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_FileMultiple_Header {
			        get {
				            return ResourceManager.GetString("DesktopNotification_FileMultiple_Header", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_FileMultipleWere {
			        get {
				            return ResourceManager.GetString("DesktopNotification_FileMultipleWere", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_FilesChanged {
			        get {
				            return ResourceManager.GetString("DesktopNotification_FilesChanged", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Header_FileAdded {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Header_FileAdded", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Header_FileDeleted {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Header_FileDeleted", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Header_FilesAdded {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Header_FilesAdded", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Header_FilesChanged {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Header_FilesChanged", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Header_FilesDeleted {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Header_FilesDeleted", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Header_FilesUpdated {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Header_FilesUpdated", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Header_FileUpdated {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Header_FileUpdated", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_Updated {
			        get {
				            return ResourceManager.GetString("DesktopNotification_Updated", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotification_UpdatedHeader {
			        get {
				            return ResourceManager.GetString("DesktopNotification_UpdatedHeader", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotifications_ChangesIn {
			        get {
				            return ResourceManager.GetString("DesktopNotifications_ChangesIn", resourceCulture);
			        }
		    }
		    
		    public static string DesktopNotifications_DeletedFrom {
			        get {
				            return ResourceManager.GetString("DesktopNotifications_DeletedFrom", resourceCulture);
			        }
		    }
		    
		    public static string Directory_upload_progress {
			        get {
				            return ResourceManager.GetString("Directory upload progress", resourceCulture);
			        }
		    }
		    
		    public static string DismissExpiredCard_DialogDesc {
			        get {
				            return ResourceManager.GetString("DismissExpiredCard_DialogDesc", resourceCulture);
			        }
		    }
		    
		    public static string DismissExpiredCard_DialogTitle {
			        get {
				            return ResourceManager.GetString("DismissExpiredCard_DialogTitle", resourceCulture);
			        }
		    }
		    
		    public static string DismissExpiredCard_RemindLater {
			        get {
				            return ResourceManager.GetString("DismissExpiredCard_RemindLater", resourceCulture);
			        }
		    }
		    
		    public static string DismissExpiredCard_UpdateBilling {
			        get {
				            return ResourceManager.GetString("DismissExpiredCard_UpdateBilling", resourceCulture);
			        }
		    }
		    
		    public static string DrmCredentials_Copy {
			        get {
				            return ResourceManager.GetString("DrmCredentials_Copy", resourceCulture);
			        }
		    }
		    
		    public static string DrmCredentials_DrmPassword {
			        get {
				            return ResourceManager.GetString("DrmCredentials_DrmPassword", resourceCulture);
			        }
		    }
		    
		    public static string DrmCredentials_DrmUsername {
			        get {
				            return ResourceManager.GetString("DrmCredentials_DrmUsername", resourceCulture);
			        }
		    }
		    
		    public static string DrmCredentials_Header {
			        get {
				            return ResourceManager.GetString("DrmCredentials_Header", resourceCulture);
			        }
		    }
		    
		    public static string DrmRemover_FailedToStart {
			        get {
				            return ResourceManager.GetString("DrmRemover_FailedToStart", resourceCulture);
			        }
		    }
		    
		    public static string DrmRemover_FileOpen {
			        get {
				            return ResourceManager.GetString("DrmRemover_FileOpen", resourceCulture);
			        }
		    }
		    
		    public static string DrmRemover_ForceRemoval {
			        get {
				            return ResourceManager.GetString("DrmRemover_ForceRemoval", resourceCulture);
			        }
		    }
		    
		    public static string DrmRemover_NoNet {
			        get {
				            return ResourceManager.GetString("DrmRemover_NoNet", resourceCulture);
			        }
		    }
		    
		    public static string DrmRemover_NoPermission {
			        get {
				            return ResourceManager.GetString("DrmRemover_NoPermission", resourceCulture);
			        }
		    }
		    
		    public static string DrmRemover_PrepareSuccess {
			        get {
				            return ResourceManager.GetString("DrmRemover_PrepareSuccess", resourceCulture);
			        }
		    }
		    
		    public static string DrmRemover_RemovalDialogTitle {
			        get {
				            return ResourceManager.GetString("DrmRemover_RemovalDialogTitle", resourceCulture);
			        }
		    }
		    
		    public static string DrmRemover_SyncOff {
			        get {
				            return ResourceManager.GetString("DrmRemover_SyncOff", resourceCulture);
			        }
		    }
		    
		    public static string DrmRemover_SyncProgress {
			        get {
				            return ResourceManager.GetString("DrmRemover_SyncProgress", resourceCulture);
			        }
		    }
		    
		    public static string DrmTutorial_InstallDrm {
			        get {
				            return ResourceManager.GetString("DrmTutorial_InstallDrm", resourceCulture);
			        }
		    }
		    
		    public static string DrmTutorial_InstallDrmLater {
			        get {
				            return ResourceManager.GetString("DrmTutorial_InstallDrmLater", resourceCulture);
			        }
		    }
		    
		    public static string DrmTutorial_Next {
			        get {
				            return ResourceManager.GetString("DrmTutorial_Next", resourceCulture);
			        }
		    }
		    
		    public static string DrmTutorial_Title {
			        get {
				            return ResourceManager.GetString("DrmTutorial_Title", resourceCulture);
			        }
		    }
		    
		    public static string el_cs {
			        get {
				            return ResourceManager.GetString("el.cs", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ActiveSeparator {
			        get {
				            return ResourceManager.GetString("ELC_ActiveSeparator", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Balloon_Body {
			        get {
				            return ResourceManager.GetString("ELC_Balloon_Body", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Balloon_Header {
			        get {
				            return ResourceManager.GetString("ELC_Balloon_Header", resourceCulture);
			        }
		    }
		    
		    public static string ELC_BalloonTipBody {
			        get {
				            return ResourceManager.GetString("ELC_BalloonTipBody", resourceCulture);
			        }
		    }
		    
		    public static string ELC_BalloonTipHeader {
			        get {
				            return ResourceManager.GetString("ELC_BalloonTipHeader", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Cancel {
			        get {
				            return ResourceManager.GetString("ELC_Cancel", resourceCulture);
			        }
		    }
		    
		    public static string ELC_CannotModifyWithPlan {
			        get {
				            return ResourceManager.GetString("ELC_CannotModifyWithPlan", resourceCulture);
			        }
		    }
		    
		    public static string ELC_CantCreateEncryptedLinksWithReader {
			        get {
				            return ResourceManager.GetString("ELC_CantCreateEncryptedLinksWithReader", resourceCulture);
			        }
		    }
		    
		    public static string ELC_CopyLinkButton {
			        get {
				            return ResourceManager.GetString("ELC_CopyLinkButton", resourceCulture);
			        }
		    }
		    
		    public static string ELC_CopyToClipboard {
			        get {
				            return ResourceManager.GetString("ELC_CopyToClipboard", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Create {
			        get {
				            return ResourceManager.GetString("ELC_Create", resourceCulture);
			        }
		    }
		    
		    public static string ELC_DefaultHeader {
			        get {
				            return ResourceManager.GetString("ELC_DefaultHeader", resourceCulture);
			        }
		    }
		    
		    public static string ELC_DownloadedOnList {
			        get {
				            return ResourceManager.GetString("ELC_DownloadedOnList", resourceCulture);
			        }
		    }
		    
		    public static string ELC_DownloadedOnList_part1 {
			        get {
				            return ResourceManager.GetString("ELC_DownloadedOnList_part1", resourceCulture);
			        }
		    }
		    
		    public static string ELC_DownloadedOnListContinue {
			        get {
				            return ResourceManager.GetString("ELC_DownloadedOnListContinue", resourceCulture);
			        }
		    }
		    
		    public static string ELC_DownloadLimitReached_Business {
			        get {
				            return ResourceManager.GetString("ELC_DownloadLimitReached_Business", resourceCulture);
			        }
		    }
		    
		    public static string ELC_DownloadLimitReached_Plan {
			        get {
				            return ResourceManager.GetString("ELC_DownloadLimitReached_Plan", resourceCulture);
			        }
		    }
		    
		    public static string ELC_DroppedFilesNotInTresorError {
			        get {
				            return ResourceManager.GetString("ELC_DroppedFilesNotInTresorError", resourceCulture);
			        }
		    }
		    
		    public static string ELC_EditLink {
			        get {
				            return ResourceManager.GetString("ELC_EditLink", resourceCulture);
			        }
		    }
		    
		    public static string ELC_EditLinkHeader {
			        get {
				            return ResourceManager.GetString("ELC_EditLinkHeader", resourceCulture);
			        }
		    }
		    
		    public static string ELC_EmptyStateHeader {
			        get {
				            return ResourceManager.GetString("ELC_EmptyStateHeader", resourceCulture);
			        }
		    }
		    
		    public static string ELC_EmptyStateLine1 {
			        get {
				            return ResourceManager.GetString("ELC_EmptyStateLine1", resourceCulture);
			        }
		    }
		    
		    public static string ELC_EmptyStateLine2 {
			        get {
				            return ResourceManager.GetString("ELC_EmptyStateLine2", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ExpirationUnlimited {
			        get {
				            return ResourceManager.GetString("ELC_ExpirationUnlimited", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ExpiredOnList {
			        get {
				            return ResourceManager.GetString("ELC_ExpiredOnList", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ExpiredSeparator {
			        get {
				            return ResourceManager.GetString("ELC_ExpiredSeparator", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Expires {
			        get {
				            return ResourceManager.GetString("ELC_Expires", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ExpiresIn {
			        get {
				            return ResourceManager.GetString("ELC_ExpiresIn", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ExpiresOn {
			        get {
				            return ResourceManager.GetString("ELC_ExpiresOn", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ExpiresOnList {
			        get {
				            return ResourceManager.GetString("ELC_ExpiresOnList", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ExpiryLimitReached_Business {
			        get {
				            return ResourceManager.GetString("ELC_ExpiryLimitReached_Business", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ExpiryModifyForbidden_Plan {
			        get {
				            return ResourceManager.GetString("ELC_ExpiryModifyForbidden_Plan", resourceCulture);
			        }
		    }
		    
		    public static string ELC_FailedToGetShareUrl {
			        get {
				            return ResourceManager.GetString("ELC_FailedToGetShareUrl", resourceCulture);
			        }
		    }
		    
		    public static string ELC_FailedToModify {
			        get {
				            return ResourceManager.GetString("ELC_FailedToModify", resourceCulture);
			        }
		    }
		    
		    public static string ELC_FailedToReset {
			        get {
				            return ResourceManager.GetString("ELC_FailedToReset", resourceCulture);
			        }
		    }
		    
		    public static string ELC_FailedToRevoke {
			        get {
				            return ResourceManager.GetString("ELC_FailedToRevoke", resourceCulture);
			        }
		    }
		    
		    public static string ELC_FailedToRevokeNetwork {
			        get {
				            return ResourceManager.GetString("ELC_FailedToRevokeNetwork", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Finished {
			        get {
				            return ResourceManager.GetString("ELC_Finished", resourceCulture);
			        }
		    }
		    
		    public static string ELC_General_CountLimit {
			        get {
				            return ResourceManager.GetString("ELC_General_CountLimit", resourceCulture);
			        }
		    }
		    
		    public static string ELC_General_CountLimit_Business {
			        get {
				            return ResourceManager.GetString("ELC_General_CountLimit_Business", resourceCulture);
			        }
		    }
		    
		    public static string ELC_General_DrmFilesCannotBeShared {
			        get {
				            return ResourceManager.GetString("ELC_General_DrmFilesCannotBeShared", resourceCulture);
			        }
		    }
		    
		    public static string ELC_General_FileAlreadyShared {
			        get {
				            return ResourceManager.GetString("ELC_General_FileAlreadyShared", resourceCulture);
			        }
		    }
		    
		    public static string ELC_General_FileNotFound {
			        get {
				            return ResourceManager.GetString("ELC_General_FileNotFound", resourceCulture);
			        }
		    }
		    
		    public static string ELC_General_FileTooLarge {
			        get {
				            return ResourceManager.GetString("ELC_General_FileTooLarge", resourceCulture);
			        }
		    }
		    
		    public static string ELC_General_FileTooLarge_Business {
			        get {
				            return ResourceManager.GetString("ELC_General_FileTooLarge_Business", resourceCulture);
			        }
		    }
		    
		    public static string ELC_General_Unknown {
			        get {
				            return ResourceManager.GetString("ELC_General_Unknown", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Generating {
			        get {
				            return ResourceManager.GetString("ELC_Generating", resourceCulture);
			        }
		    }
		    
		    public static string ELC_GetFileFailedDeleted {
			        get {
				            return ResourceManager.GetString("ELC_GetFileFailedDeleted", resourceCulture);
			        }
		    }
		    
		    public static string ELC_GetFileFailedRetry {
			        get {
				            return ResourceManager.GetString("ELC_GetFileFailedRetry", resourceCulture);
			        }
		    }
		    
		    public static string ELC_GlobalSelectedLinks {
			        get {
				            return ResourceManager.GetString("ELC_GlobalSelectedLinks", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Header {
			        get {
				            return ResourceManager.GetString("ELC_Header", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Initializing {
			        get {
				            return ResourceManager.GetString("ELC_Initializing", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Link_Copy {
			        get {
				            return ResourceManager.GetString("ELC_Link_Copy", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Link_Email {
			        get {
				            return ResourceManager.GetString("ELC_Link_Email", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Link_Reactivate {
			        get {
				            return ResourceManager.GetString("ELC_Link_Reactivate", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Link_Remove {
			        get {
				            return ResourceManager.GetString("ELC_Link_Remove", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Link_Revoke {
			        get {
				            return ResourceManager.GetString("ELC_Link_Revoke", resourceCulture);
			        }
		    }
		    
		    public static string ELC_LinkExistsProposal {
			        get {
				            return ResourceManager.GetString("ELC_LinkExistsProposal", resourceCulture);
			        }
		    }
		    
		    public static string ELC_LinkPasswordSet {
			        get {
				            return ResourceManager.GetString("ELC_LinkPasswordSet", resourceCulture);
			        }
		    }
		    
		    public static string ELC_LinkPasswordUnset {
			        get {
				            return ResourceManager.GetString("ELC_LinkPasswordUnset", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Loading {
			        get {
				            return ResourceManager.GetString("ELC_Loading", resourceCulture);
			        }
		    }
		    
		    public static string ELC_LoadingLinks {
			        get {
				            return ResourceManager.GetString("ELC_LoadingLinks", resourceCulture);
			        }
		    }
		    
		    public static string ELC_LoadingLinksFailed {
			        get {
				            return ResourceManager.GetString("ELC_LoadingLinksFailed", resourceCulture);
			        }
		    }
		    
		    public static string ELC_LoadingUrl {
			        get {
				            return ResourceManager.GetString("ELC_LoadingUrl", resourceCulture);
			        }
		    }
		    
		    public static string ELC_MemberLimitReached_Business {
			        get {
				            return ResourceManager.GetString("ELC_MemberLimitReached_Business", resourceCulture);
			        }
		    }
		    
		    public static string ELC_MemberLimitReached_Plan {
			        get {
				            return ResourceManager.GetString("ELC_MemberLimitReached_Plan", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ModifyDefaultHeader {
			        get {
				            return ResourceManager.GetString("ELC_ModifyDefaultHeader", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ModifyFailed {
			        get {
				            return ResourceManager.GetString("ELC_ModifyFailed", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Modifying {
			        get {
				            return ResourceManager.GetString("ELC_Modifying", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ModifyInternalHeader {
			        get {
				            return ResourceManager.GetString("ELC_ModifyInternalHeader", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ModifyWithBasic {
			        get {
				            return ResourceManager.GetString("ELC_ModifyWithBasic", resourceCulture);
			        }
		    }
		    
		    public static string ELC_MoreFilesDroppedError {
			        get {
				            return ResourceManager.GetString("ELC_MoreFilesDroppedError", resourceCulture);
			        }
		    }
		    
		    public static string ELC_NewEncryptedLink {
			        get {
				            return ResourceManager.GetString("ELC_NewEncryptedLink", resourceCulture);
			        }
		    }
		    
		    public static string ELC_NoOfDownloads {
			        get {
				            return ResourceManager.GetString("ELC_NoOfDownloads", resourceCulture);
			        }
		    }
		    
		    public static string ELC_NoOfDownloadsLimited {
			        get {
				            return ResourceManager.GetString("ELC_NoOfDownloadsLimited", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Password {
			        get {
				            return ResourceManager.GetString("ELC_Password", resourceCulture);
			        }
		    }
		    
		    public static string ELC_PasswordEmptyState {
			        get {
				            return ResourceManager.GetString("ELC_PasswordEmptyState", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ReactivateHeader {
			        get {
				            return ResourceManager.GetString("ELC_ReactivateHeader", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ReadyDefault {
			        get {
				            return ResourceManager.GetString("ELC_ReadyDefault", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ReadyToGenerateLink {
			        get {
				            return ResourceManager.GetString("ELC_ReadyToGenerateLink", resourceCulture);
			        }
		    }
		    
		    public static string ELC_ResetPasswordProtected {
			        get {
				            return ResourceManager.GetString("ELC_ResetPasswordProtected", resourceCulture);
			        }
		    }
		    
		    public static string ELC_RevokeConfirmForEL {
			        get {
				            return ResourceManager.GetString("ELC_RevokeConfirmForEL", resourceCulture);
			        }
		    }
		    
		    public static string ELC_RevokedBy {
			        get {
				            return ResourceManager.GetString("ELC_RevokedBy", resourceCulture);
			        }
		    }
		    
		    public static string ELC_RevokeFailed {
			        get {
				            return ResourceManager.GetString("ELC_RevokeFailed", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Selected_EditLink {
			        get {
				            return ResourceManager.GetString("ELC_Selected_EditLink", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Selected_GlobalExpiredLinkCount {
			        get {
				            return ResourceManager.GetString("ELC_Selected_GlobalExpiredLinkCount", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Selected_GlobalLinkCount {
			        get {
				            return ResourceManager.GetString("ELC_Selected_GlobalLinkCount", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Selected_Kind {
			        get {
				            return ResourceManager.GetString("ELC_Selected_Kind", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Selected_KindIsLink {
			        get {
				            return ResourceManager.GetString("ELC_Selected_KindIsLink", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Selected_LinkInfoDownloads {
			        get {
				            return ResourceManager.GetString("ELC_Selected_LinkInfoDownloads", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Selected_LinkInfoPassword {
			        get {
				            return ResourceManager.GetString("ELC_Selected_LinkInfoPassword", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Selected_SendInEmail {
			        get {
				            return ResourceManager.GetString("ELC_Selected_SendInEmail", resourceCulture);
			        }
		    }
		    
		    public static string ELC_SyncUploadInProgress {
			        get {
				            return ResourceManager.GetString("ELC_SyncUploadInProgress", resourceCulture);
			        }
		    }
		    
		    public static string ELC_TresoredFileWithHiddenTresor {
			        get {
				            return ResourceManager.GetString("ELC_TresoredFileWithHiddenTresor", resourceCulture);
			        }
		    }
		    
		    public static string ELC_UpgradeButton {
			        get {
				            return ResourceManager.GetString("ELC_UpgradeButton", resourceCulture);
			        }
		    }
		    
		    public static string ELC_UpgradeYourPlan {
			        get {
				            return ResourceManager.GetString("ELC_UpgradeYourPlan", resourceCulture);
			        }
		    }
		    
		    public static string ELC_Uploading {
			        get {
				            return ResourceManager.GetString("ELC_Uploading", resourceCulture);
			        }
		    }
		    
		    public static string ELC_VersionOnList {
			        get {
				            return ResourceManager.GetString("ELC_VersionOnList", resourceCulture);
			        }
		    }
		    
		    public static string ELC_WindowHeader {
			        get {
				            return ResourceManager.GetString("ELC_WindowHeader", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLink_RemoveAll {
			        get {
				            return ResourceManager.GetString("EncryptedLink_RemoveAll", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLink_RemovingAll {
			        get {
				            return ResourceManager.GetString("EncryptedLink_RemovingAll", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkCopy_Description {
			        get {
				            return ResourceManager.GetString("EncryptedLinkCopy_Description", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkCopy_Title {
			        get {
				            return ResourceManager.GetString("EncryptedLinkCopy_Title", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_BigFile {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_BigFile", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_BigFileDesc {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_BigFileDesc", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_DownloadLimit {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_DownloadLimit", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_DownloadLimitDesc {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_DownloadLimitDesc", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_Expire {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_Expire", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_ExpireDesc {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_ExpireDesc", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_Header {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_Header", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_MonthlyLimit {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_MonthlyLimit", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_MonthlyLimitDesc {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_MonthlyLimitDesc", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_Nonexistent {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_Nonexistent", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_NoPermission {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_NoPermission", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_TooBig {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_TooBig", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_TooBigDesc {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_TooBigDesc", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_TypeError {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_TypeError", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_UltraUnknown {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_UltraUnknown", resourceCulture);
			        }
		    }
		    
		    public static string EncryptedLinkErrorMessage_EarlyCheck_UltraUnknownDesc {
			        get {
				            return ResourceManager.GetString("EncryptedLinkErrorMessage_EarlyCheck_UltraUnknownDesc", resourceCulture);
			        }
		    }
	}
}
