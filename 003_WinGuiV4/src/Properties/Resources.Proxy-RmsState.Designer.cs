#pragma warning disable 1591

namespace WinGuiV4.Properties {
    public partial class Resources {

        public static string Proxy_InvalidCredentialsBubbleBody {
            get {
                return ResourceManager.GetString("Proxy_InvalidCredentialsBubbleBody", resourceCulture);
            }
        }

        public static string Proxy_InvalidSettingsBubbleBody {
            get {
                return ResourceManager.GetString("Proxy_InvalidSettingsBubbleBody", resourceCulture);
            }
        }

        public static string Proxy_InvalidSettingsBubbleHeader {
            get {
                return ResourceManager.GetString("Proxy_InvalidSettingsBubbleHeader", resourceCulture);
            }
        }

        public static string Proxy_Manual {
            get {
                return ResourceManager.GetString("Proxy_Manual", resourceCulture);
            }
        }

        public static string Proxy_None {
            get {
                return ResourceManager.GetString("Proxy_None", resourceCulture);
            }
        }

        public static string Proxy_NoProxy {
            get {
                return ResourceManager.GetString("Proxy_NoProxy", resourceCulture);
            }
        }

        public static string Proxy_PasswordEmptyState {
            get {
                return ResourceManager.GetString("Proxy_PasswordEmptyState", resourceCulture);
            }
        }

        public static string Proxy_RememberProxyCredentials {
            get {
                return ResourceManager.GetString("Proxy_RememberProxyCredentials", resourceCulture);
            }
        }

        public static string Proxy_Settings_Autodetecting {
            get {
                return ResourceManager.GetString("Proxy_Settings_Autodetecting", resourceCulture);
            }
        }

        public static string Proxy_Settings_Header {
            get {
                return ResourceManager.GetString("Proxy_Settings_Header", resourceCulture);
            }
        }

        public static string Proxy_Settings_PasswordRequiredCheckBox {
            get {
                return ResourceManager.GetString("Proxy_Settings_PasswordRequiredCheckBox", resourceCulture);
            }
        }

        public static string Proxy_Settings_Port {
            get {
                return ResourceManager.GetString("Proxy_Settings_Port", resourceCulture);
            }
        }

        public static string Proxy_Settings_Server {
            get {
                return ResourceManager.GetString("Proxy_Settings_Server", resourceCulture);
            }
        }

        public static string Proxy_Settings_SetProxy {
            get {
                return ResourceManager.GetString("Proxy_Settings_SetProxy", resourceCulture);
            }
        }

        public static string Proxy_Settings_SettingProxy {
            get {
                return ResourceManager.GetString("Proxy_Settings_SettingProxy", resourceCulture);
            }
        }

        public static string Proxy_Settings_Title {
            get {
                return ResourceManager.GetString("Proxy_Settings_Title", resourceCulture);
            }
        }

        public static string Proxy_Settings_Type {
            get {
                return ResourceManager.GetString("Proxy_Settings_Type", resourceCulture);
            }
        }

        public static string Proxy_UsernameEmptyState {
            get {
                return ResourceManager.GetString("Proxy_UsernameEmptyState", resourceCulture);
            }
        }

        public static string RecentGroup_MoreItems {
            get {
                return ResourceManager.GetString("RecentGroup_MoreItems", resourceCulture);
            }
        }

        public static string RecentGroup_MoreItemsMoreChanges {
            get {
                return ResourceManager.GetString("RecentGroup_MoreItemsMoreChanges", resourceCulture);
            }
        }

        public static string RecentGroup_MoreUnknown {
            get {
                return ResourceManager.GetString("RecentGroup_MoreUnknown", resourceCulture);
            }
        }

        public static string RecentItem_AndMore {
            get {
                return ResourceManager.GetString("RecentItem_AndMore", resourceCulture);
            }
        }

        public static string RecentItem_Copy {
            get {
                return ResourceManager.GetString("RecentItem_Copy", resourceCulture);
            }
        }

        public static string RecentItem_Copy_You {
            get {
                return ResourceManager.GetString("RecentItem_Copy_You", resourceCulture);
            }
        }

        public static string RecentItem_Create {
            get {
                return ResourceManager.GetString("RecentItem_Create", resourceCulture);
            }
        }

        public static string RecentItem_Create_You {
            get {
                return ResourceManager.GetString("RecentItem_Create_You", resourceCulture);
            }
        }

        public static string RecentItem_Delete {
            get {
                return ResourceManager.GetString("RecentItem_Delete", resourceCulture);
            }
        }

        public static string RecentItem_Delete_You {
            get {
                return ResourceManager.GetString("RecentItem_Delete_You", resourceCulture);
            }
        }

        public static string RecentItem_Edit {
            get {
                return ResourceManager.GetString("RecentItem_Edit", resourceCulture);
            }
        }

        public static string RecentItem_Edit_You {
            get {
                return ResourceManager.GetString("RecentItem_Edit_You", resourceCulture);
            }
        }

        public static string RecentItem_MoreItem {
            get {
                return ResourceManager.GetString("RecentItem_MoreItem", resourceCulture);
            }
        }

        public static string RecentItem_MoreUnknownItems {
            get {
                return ResourceManager.GetString("RecentItem_MoreUnknownItems", resourceCulture);
            }
        }

        public static string RecentItem_Move {
            get {
                return ResourceManager.GetString("RecentItem_Move", resourceCulture);
            }
        }

        public static string RecentItem_Move_You {
            get {
                return ResourceManager.GetString("RecentItem_Move_You", resourceCulture);
            }
        }

        public static string RecentItem_Rename {
            get {
                return ResourceManager.GetString("RecentItem_Rename", resourceCulture);
            }
        }

        public static string RecentItem_Rename_You {
            get {
                return ResourceManager.GetString("RecentItem_Rename_You", resourceCulture);
            }
        }

        public static string RecentItem_Restore {
            get {
                return ResourceManager.GetString("RecentItem_Restore", resourceCulture);
            }
        }

        public static string RecentItem_Restore_You {
            get {
                return ResourceManager.GetString("RecentItem_Restore_You", resourceCulture);
            }
        }

        public static string RecentItem_ThisFileIsNotSharedYet {
            get {
                return ResourceManager.GetString("RecentItem_ThisFileIsNotSharedYet", resourceCulture);
            }
        }

        public static string RecentItem_UnknownItem {
            get {
                return ResourceManager.GetString("RecentItem_UnknownItem", resourceCulture);
            }
        }

        public static string RecentlyChanged_Changed {
            get {
                return ResourceManager.GetString("RecentlyChanged_Changed", resourceCulture);
            }
        }

        public static string RecentlyChanged_Days {
            get {
                return ResourceManager.GetString("RecentlyChanged_Days", resourceCulture);
            }
        }

        public static string RecentlyChanged_Downloaded {
            get {
                return ResourceManager.GetString("RecentlyChanged_Downloaded", resourceCulture);
            }
        }

        public static string RecentlyChanged_Hours {
            get {
                return ResourceManager.GetString("RecentlyChanged_Hours", resourceCulture);
            }
        }

        public static string RecentlyChanged_Minutes {
            get {
                return ResourceManager.GetString("RecentlyChanged_Minutes", resourceCulture);
            }
        }

        public static string RecentlyChanged_Months {
            get {
                return ResourceManager.GetString("RecentlyChanged_Months", resourceCulture);
            }
        }

        public static string RecentlyChanged_NowOrLater {
            get {
                return ResourceManager.GetString("RecentlyChanged_NowOrLater", resourceCulture);
            }
        }

        public static string RecentlyChanged_RemovedFromCloud {
            get {
                return ResourceManager.GetString("RecentlyChanged_RemovedFromCloud", resourceCulture);
            }
        }

        public static string RecentlyChanged_RemovedLocally {
            get {
                return ResourceManager.GetString("RecentlyChanged_RemovedLocally", resourceCulture);
            }
        }

        public static string RecentlyChanged_Seconds {
            get {
                return ResourceManager.GetString("RecentlyChanged_Seconds", resourceCulture);
            }
        }

        public static string RecentlyChanged_Updated {
            get {
                return ResourceManager.GetString("RecentlyChanged_Updated", resourceCulture);
            }
        }

        public static string RecentlyChanged_Uploaded {
            get {
                return ResourceManager.GetString("RecentlyChanged_Uploaded", resourceCulture);
            }
        }

        public static string RecentlyChanged_Yesterday {
            get {
                return ResourceManager.GetString("RecentlyChanged_Yesterday", resourceCulture);
            }
        }

        public static string Recents_ActivityFilter_AllActivity {
            get {
                return ResourceManager.GetString("Recents_ActivityFilter_AllActivity", resourceCulture);
            }
        }

        public static string Recents_ActivityFilter_Copy {
            get {
                return ResourceManager.GetString("Recents_ActivityFilter_Copy", resourceCulture);
            }
        }

        public static string Recents_ActivityFilter_Create {
            get {
                return ResourceManager.GetString("Recents_ActivityFilter_Create", resourceCulture);
            }
        }

        public static string Recents_ActivityFilter_Delete {
            get {
                return ResourceManager.GetString("Recents_ActivityFilter_Delete", resourceCulture);
            }
        }

        public static string Recents_ActivityFilter_Edit {
            get {
                return ResourceManager.GetString("Recents_ActivityFilter_Edit", resourceCulture);
            }
        }

        public static string Recents_ActivityFilter_Move {
            get {
                return ResourceManager.GetString("Recents_ActivityFilter_Move", resourceCulture);
            }
        }

        public static string Recents_ActivityFilter_OnlyOneActivity {
            get {
                return ResourceManager.GetString("Recents_ActivityFilter_OnlyOneActivity", resourceCulture);
            }
        }

        public static string Recents_ActivityFilter_Rename {
            get {
                return ResourceManager.GetString("Recents_ActivityFilter_Rename", resourceCulture);
            }
        }

        public static string Recents_ActivityFilter_Restore {
            get {
                return ResourceManager.GetString("Recents_ActivityFilter_Restore", resourceCulture);
            }
        }

        public static string Recents_ActivityFilter_SomeActivity {
            get {
                return ResourceManager.GetString("Recents_ActivityFilter_SomeActivity", resourceCulture);
            }
        }

        public static string Recents_EmptySelectFieldDescription {
            get {
                return ResourceManager.GetString("Recents_EmptySelectFieldDescription", resourceCulture);
            }
        }

        public static string Recents_EmptyStateButton {
            get {
                return ResourceManager.GetString("Recents_EmptyStateButton", resourceCulture);
            }
        }

        public static string Recents_EmptyStateDescription {
            get {
                return ResourceManager.GetString("Recents_EmptyStateDescription", resourceCulture);
            }
        }

        public static string Recents_EmptyStateHeader {
            get {
                return ResourceManager.GetString("Recents_EmptyStateHeader", resourceCulture);
            }
        }

        public static string Recents_Filter_My {
            get {
                return ResourceManager.GetString("Recents_Filter_My", resourceCulture);
            }
        }

        public static string Recents_Filter_Pinned {
            get {
                return ResourceManager.GetString("Recents_Filter_Pinned", resourceCulture);
            }
        }

        public static string Recents_Filter_Shared {
            get {
                return ResourceManager.GetString("Recents_Filter_Shared", resourceCulture);
            }
        }

        public static string Recents_Filter_Synced {
            get {
                return ResourceManager.GetString("Recents_Filter_Synced", resourceCulture);
            }
        }

        public static string Recents_Global_FilesAdded {
            get {
                return ResourceManager.GetString("Recents_Global_FilesAdded", resourceCulture);
            }
        }

        public static string Recents_Global_FilesCopied {
            get {
                return ResourceManager.GetString("Recents_Global_FilesCopied", resourceCulture);
            }
        }

        public static string Recents_Global_FilesEdited {
            get {
                return ResourceManager.GetString("Recents_Global_FilesEdited", resourceCulture);
            }
        }

        public static string Recents_Global_FilesMoved {
            get {
                return ResourceManager.GetString("Recents_Global_FilesMoved", resourceCulture);
            }
        }

        public static string Recents_Global_FilesRemoved {
            get {
                return ResourceManager.GetString("Recents_Global_FilesRemoved", resourceCulture);
            }
        }

        public static string Recents_Global_FilesRenamed {
            get {
                return ResourceManager.GetString("Recents_Global_FilesRenamed", resourceCulture);
            }
        }

        public static string Recents_Global_OperationCount {
            get {
                return ResourceManager.GetString("Recents_Global_OperationCount", resourceCulture);
            }
        }

        public static string Recents_JustNowHeader {
            get {
                return ResourceManager.GetString("Recents_JustNowHeader", resourceCulture);
            }
        }

        public static string Recents_LastMonthHeader {
            get {
                return ResourceManager.GetString("Recents_LastMonthHeader", resourceCulture);
            }
        }

        public static string Recents_Loading {
            get {
                return ResourceManager.GetString("Recents_Loading", resourceCulture);
            }
        }

        public static string Recents_NoActivity {
            get {
                return ResourceManager.GetString("Recents_NoActivity", resourceCulture);
            }
        }

        public static string Recents_OlderHeader {
            get {
                return ResourceManager.GetString("Recents_OlderHeader", resourceCulture);
            }
        }

        public static string Recents_SelectAllNone {
            get {
                return ResourceManager.GetString("Recents_SelectAllNone", resourceCulture);
            }
        }

        public static string Recents_Selected_CreateLink {
            get {
                return ResourceManager.GetString("Recents_Selected_CreateLink", resourceCulture);
            }
        }

        public static string Recents_Selected_ModifierInfo {
            get {
                return ResourceManager.GetString("Recents_Selected_ModifierInfo", resourceCulture);
            }
        }

        public static string Recents_Selected_ModifyInfo {
            get {
                return ResourceManager.GetString("Recents_Selected_ModifyInfo", resourceCulture);
            }
        }

        public static string Recents_Selected_OpenLocation {
            get {
                return ResourceManager.GetString("Recents_Selected_OpenLocation", resourceCulture);
            }
        }

        public static string Recents_Selected_PathInfo {
            get {
                return ResourceManager.GetString("Recents_Selected_PathInfo", resourceCulture);
            }
        }

        public static string Recents_Selected_SizeInfo {
            get {
                return ResourceManager.GetString("Recents_Selected_SizeInfo", resourceCulture);
            }
        }

        public static string Recents_Selected_SyncPathInfo {
            get {
                return ResourceManager.GetString("Recents_Selected_SyncPathInfo", resourceCulture);
            }
        }

        public static string Recents_Selected_TresorInfo {
            get {
                return ResourceManager.GetString("Recents_Selected_TresorInfo", resourceCulture);
            }
        }

        public static string Recents_TabHeader {
            get {
                return ResourceManager.GetString("Recents_TabHeader", resourceCulture);
            }
        }

        public static string Recents_ThisMonthHeader {
            get {
                return ResourceManager.GetString("Recents_ThisMonthHeader", resourceCulture);
            }
        }

        public static string Recents_ThisWeekHeader {
            get {
                return ResourceManager.GetString("Recents_ThisWeekHeader", resourceCulture);
            }
        }

        public static string Recents_TodayHeader {
            get {
                return ResourceManager.GetString("Recents_TodayHeader", resourceCulture);
            }
        }

        public static string RecentsFilter_AllTresorsActive {
            get {
                return ResourceManager.GetString("RecentsFilter_AllTresorsActive", resourceCulture);
            }
        }

        public static string RecentsFilter_ClosingFilterPopupWithoutDone {
            get {
                return ResourceManager.GetString("RecentsFilter_ClosingFilterPopupWithoutDone", resourceCulture);
            }
        }

        public static string RecentsFilter_MoreTresorsFiltered {
            get {
                return ResourceManager.GetString("RecentsFilter_MoreTresorsFiltered", resourceCulture);
            }
        }

        public static string Registration_AlreadyRegistered {
            get {
                return ResourceManager.GetString("Registration_AlreadyRegistered", resourceCulture);
            }
        }

        public static string Registration_CapsLockField {
            get {
                return ResourceManager.GetString("Registration_CapsLockField", resourceCulture);
            }
        }

        public static string Registration_ConfirmPassword {
            get {
                return ResourceManager.GetString("Registration_ConfirmPassword", resourceCulture);
            }
        }

        public static string Registration_ConfirmPasswordPreText {
            get {
                return ResourceManager.GetString("Registration_ConfirmPasswordPreText", resourceCulture);
            }
        }

        public static string Registration_DeleteAccount_ConformMessage {
            get {
                return ResourceManager.GetString("Registration_DeleteAccount_ConformMessage", resourceCulture);
            }
        }

        public static string Registration_DeleteAccount_FailedToSendMail {
            get {
                return ResourceManager.GetString("Registration_DeleteAccount_FailedToSendMail", resourceCulture);
            }
        }

        public static string Registration_DeleteAccount_Line1 {
            get {
                return ResourceManager.GetString("Registration_DeleteAccount_Line1", resourceCulture);
            }
        }

        public static string Registration_DeleteAccount_Line2 {
            get {
                return ResourceManager.GetString("Registration_DeleteAccount_Line2", resourceCulture);
            }
        }

        public static string Registration_DeleteAccount_Link {
            get {
                return ResourceManager.GetString("Registration_DeleteAccount_Link", resourceCulture);
            }
        }

        public static string Registration_EmailDescription {
            get {
                return ResourceManager.GetString("Registration_EmailDescription", resourceCulture);
            }
        }

        public static string Registration_EmailPreText {
            get {
                return ResourceManager.GetString("Registration_EmailPreText", resourceCulture);
            }
        }

        public static string Registration_Error_EmailNotSet {
            get {
                return ResourceManager.GetString("Registration_Error_EmailNotSet", resourceCulture);
            }
        }

        public static string Registration_Error_MissingFirstOrLastName {
            get {
                return ResourceManager.GetString("Registration_Error_MissingFirstOrLastName", resourceCulture);
            }
        }

        public static string Registration_Error_PasswordsDiffer {
            get {
                return ResourceManager.GetString("Registration_Error_PasswordsDiffer", resourceCulture);
            }
        }

        public static string Registration_Failed_LoginNetworkError {
            get {
                return ResourceManager.GetString("Registration_Failed_LoginNetworkError", resourceCulture);
            }
        }

        public static string Registration_Failed_LoginUnknownError {
            get {
                return ResourceManager.GetString("Registration_Failed_LoginUnknownError", resourceCulture);
            }
        }

        public static string Registration_Failed_NetworkProxy {
            get {
                return ResourceManager.GetString("Registration_Failed_NetworkProxy", resourceCulture);
            }
        }

        public static string Registration_Failed_UnknownError {
            get {
                return ResourceManager.GetString("Registration_Failed_UnknownError", resourceCulture);
            }
        }

        public static string Registration_FirstName {
            get {
                return ResourceManager.GetString("Registration_FirstName", resourceCulture);
            }
        }

        public static string Registration_FirstNamePreText {
            get {
                return ResourceManager.GetString("Registration_FirstNamePreText", resourceCulture);
            }
        }

        public static string Registration_GoToLogin {
            get {
                return ResourceManager.GetString("Registration_GoToLogin", resourceCulture);
            }
        }

        public static string Registration_LastName {
            get {
                return ResourceManager.GetString("Registration_LastName", resourceCulture);
            }
        }

        public static string Registration_LastNamePreText {
            get {
                return ResourceManager.GetString("Registration_LastNamePreText", resourceCulture);
            }
        }

        public static string Registration_PasswordDoesNotMatch {
            get {
                return ResourceManager.GetString("Registration_PasswordDoesNotMatch", resourceCulture);
            }
        }

        public static string Registration_PasswordPreText {
            get {
                return ResourceManager.GetString("Registration_PasswordPreText", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Bruteforce {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Bruteforce", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Date {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Date", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Dictionary {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Dictionary", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Digits {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Digits", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_DoesNotMatch {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_DoesNotMatch", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Fair {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Fair", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Good {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Good", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Great {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Great", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_IllegalChars {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_IllegalChars", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Invalid {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Invalid", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Leet {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Leet", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_LowercaseChars {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_LowercaseChars", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Match {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Match", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_MinChars {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_MinChars", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Numbers {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Numbers", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Numbers_Short {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Numbers_Short", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_RegistrationFailedWeakPassword {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_RegistrationFailedWeakPassword", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Repeat {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Repeat", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Sequence {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Sequence", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Spatial {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Spatial", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_UppercaseChars {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_UppercaseChars", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_UppercaseChars_Short {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_UppercaseChars_Short", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Weak {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Weak", resourceCulture);
            }
        }

        public static string Registration_PasswordValidation_Year {
            get {
                return ResourceManager.GetString("Registration_PasswordValidation_Year", resourceCulture);
            }
        }

        public static string Registration_PasswordValidatorCharacterMinimum {
            get {
                return ResourceManager.GetString("Registration_PasswordValidatorCharacterMinimum", resourceCulture);
            }
        }

        public static string Registration_PasswordValidatorHeader {
            get {
                return ResourceManager.GetString("Registration_PasswordValidatorHeader", resourceCulture);
            }
        }

        public static string Registration_PrivacyPolicy {
            get {
                return ResourceManager.GetString("Registration_PrivacyPolicy", resourceCulture);
            }
        }

        public static string Registration_RememberPassword_Header {
            get {
                return ResourceManager.GetString("Registration_RememberPassword_Header", resourceCulture);
            }
        }

        public static string Registration_RememberPassword_Text {
            get {
                return ResourceManager.GetString("Registration_RememberPassword_Text", resourceCulture);
            }
        }

        public static string Registration_SigningUp {
            get {
                return ResourceManager.GetString("Registration_SigningUp", resourceCulture);
            }
        }

        public static string Registration_SignUp {
            get {
                return ResourceManager.GetString("Registration_SignUp", resourceCulture);
            }
        }

        public static string Registration_SignUpAgree1 {
            get {
                return ResourceManager.GetString("Registration_SignUpAgree1", resourceCulture);
            }
        }

        public static string Registration_SignUpAgree2 {
            get {
                return ResourceManager.GetString("Registration_SignUpAgree2", resourceCulture);
            }
        }

        public static string Registration_SignUpAgree3 {
            get {
                return ResourceManager.GetString("Registration_SignUpAgree3", resourceCulture);
            }
        }

        public static string Registration_TermsOfUse {
            get {
                return ResourceManager.GetString("Registration_TermsOfUse", resourceCulture);
            }
        }

        public static string Registration_TimeError_Header {
            get {
                return ResourceManager.GetString("Registration_TimeError_Header", resourceCulture);
            }
        }

        public static string Registration_WindowHeadText {
            get {
                return ResourceManager.GetString("Registration_WindowHeadText", resourceCulture);
            }
        }

        public static string Registration_WrongEmailFormat_Reenter {
            get {
                return ResourceManager.GetString("Registration_WrongEmailFormat_Reenter", resourceCulture);
            }
        }

        public static string Registration_WrongReferralCode_Header {
            get {
                return ResourceManager.GetString("Registration_WrongReferralCode_Header", resourceCulture);
            }
        }

        public static string Registration_WrongReferralCode_Line1 {
            get {
                return ResourceManager.GetString("Registration_WrongReferralCode_Line1", resourceCulture);
            }
        }

        public static string Registration_WrongReferralCode_Line2 {
            get {
                return ResourceManager.GetString("Registration_WrongReferralCode_Line2", resourceCulture);
            }
        }

        public static string RemoveDrm_NotInstalled {
            get {
                return ResourceManager.GetString("RemoveDrm_NotInstalled", resourceCulture);
            }
        }

        public static string RenameTresor_ForAllUsers {
            get {
                return ResourceManager.GetString("RenameTresor_ForAllUsers", resourceCulture);
            }
        }

        public static string RenameTresor_Header_Part1 {
            get {
                return ResourceManager.GetString("RenameTresor_Header_Part1", resourceCulture);
            }
        }

        public static string RenameTresor_Header_Part2 {
            get {
                return ResourceManager.GetString("RenameTresor_Header_Part2", resourceCulture);
            }
        }

        public static string RenameTresor_Title {
            get {
                return ResourceManager.GetString("RenameTresor_Title", resourceCulture);
            }
        }

        public static string Resources_WebDAV_UnsupportedCopy {
            get {
                return ResourceManager.GetString("Resources.WebDAV_UnsupportedCopy", resourceCulture);
            }
        }

        public static string Resources_WebDAV_UnsupportedEdit {
            get {
                return ResourceManager.GetString("Resources.WebDAV_UnsupportedEdit", resourceCulture);
            }
        }

        public static string Resources_WebDAV_UnsupportedUnknown {
            get {
                return ResourceManager.GetString("Resources.WebDAV_UnsupportedUnknown", resourceCulture);
            }
        }

        public static string ResumeSyncButton {
            get {
                return ResourceManager.GetString("ResumeSyncButton", resourceCulture);
            }
        }

        public static string RmsModel_AcceptAndInstall {
            get {
                return ResourceManager.GetString("RmsModel_AcceptAndInstall", resourceCulture);
            }
        }

        public static string RmsModel_Checking {
            get {
                return ResourceManager.GetString("RmsModel_Checking", resourceCulture);
            }
        }

        public static string RmsModel_ConfirmInstallPart1 {
            get {
                return ResourceManager.GetString("RmsModel_ConfirmInstallPart1", resourceCulture);
            }
        }

        public static string RmsModel_ConfirmRmsInstallPart2 {
            get {
                return ResourceManager.GetString("RmsModel_ConfirmRmsInstallPart2", resourceCulture);
            }
        }

        public static string RmsModel_InitFailed_Admin {
            get {
                return ResourceManager.GetString("RmsModel_InitFailed_Admin", resourceCulture);
            }
        }

        public static string RmsModel_InitFailed_HotfixInstallFailed {
            get {
                return ResourceManager.GetString("RmsModel_InitFailed_HotfixInstallFailed", resourceCulture);
            }
        }

        public static string RmsModel_InitFailed_SupportPage {
            get {
                return ResourceManager.GetString("RmsModel_InitFailed_SupportPage", resourceCulture);
            }
        }

        public static string RmsModel_InitFailed_TempError_BalloonBody {
            get {
                return ResourceManager.GetString("RmsModel_InitFailed_TempError_BalloonBody", resourceCulture);
            }
        }

        public static string RmsModel_InitFailed_TempError_BalloonHeader {
            get {
                return ResourceManager.GetString("RmsModel_InitFailed_TempError_BalloonHeader", resourceCulture);
            }
        }

        public static string RmsModel_InitFailed_Unknown {
            get {
                return ResourceManager.GetString("RmsModel_InitFailed_Unknown", resourceCulture);
            }
        }

        public static string RmsModel_InitFailed_UnknownReinit {
            get {
                return ResourceManager.GetString("RmsModel_InitFailed_UnknownReinit", resourceCulture);
            }
        }

        public static string RmsModel_InitFailedNetwork {
            get {
                return ResourceManager.GetString("RmsModel_InitFailedNetwork", resourceCulture);
            }
        }

        public static string RmsModel_InitSuccessful_BalloonBody {
            get {
                return ResourceManager.GetString("RmsModel_InitSuccessful_BalloonBody", resourceCulture);
            }
        }

        public static string RmsModel_InitSuccessful_BalloonHeader {
            get {
                return ResourceManager.GetString("RmsModel_InitSuccessful_BalloonHeader", resourceCulture);
            }
        }

        public static string RmsModel_OfficeNeeded {
            get {
                return ResourceManager.GetString("RmsModel_OfficeNeeded", resourceCulture);
            }
        }

        public static string RmsModel_RmsConditions {
            get {
                return ResourceManager.GetString("RmsModel_RmsConditions", resourceCulture);
            }
        }

        public static string RmsModel_RmsNotReady_BalloonBody {
            get {
                return ResourceManager.GetString("RmsModel_RmsNotReady_BalloonBody", resourceCulture);
            }
        }

        public static string RmsModel_RmsNotReady_BalloonHeader {
            get {
                return ResourceManager.GetString("RmsModel_RmsNotReady_BalloonHeader", resourceCulture);
            }
        }

        public static string RmsState_ContactSupport {
            get {
                return ResourceManager.GetString("RmsState_ContactSupport", resourceCulture);
            }
        }

        public static string RmsState_DrmInstallFailed {
            get {
                return ResourceManager.GetString("RmsState_DrmInstallFailed", resourceCulture);
            }
        }

        public static string RmsState_DrmInstallFailEmailSubject {
            get {
                return ResourceManager.GetString("RmsState_DrmInstallFailEmailSubject", resourceCulture);
            }
        }

        public static string RmsState_Installing {
            get {
                return ResourceManager.GetString("RmsState_Installing", resourceCulture);
            }
        }

        public static string RmsState_OfficeApplicationsRunning {
            get {
                return ResourceManager.GetString("RmsState_OfficeApplicationsRunning", resourceCulture);
            }
        }

        public static string RmsState_Success {
            get {
                return ResourceManager.GetString("RmsState_Success", resourceCulture);
            }
        }

        public static string RmsState_TempError {
            get {
                return ResourceManager.GetString("RmsState_TempError", resourceCulture);
            }
        }
    }
}
