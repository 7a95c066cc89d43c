/*
 * Declares the enumerations the GUI view model works with: link kinds, list display and sort
 * modes, member and pending types, roles, languages, selection and share states, time groupings,
 * icon states and tresor categories. Many members carry a System.ComponentModel.Description
 * attribute whose string is a key rather than display text, so code that reads the attribute gets
 * one key per member. No member has an explicit value, so each takes its declaration position
 * starting at zero, and reordering members changes their numbers.
 */
namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Each link kind is paired with its own header key through its Description attribute.
    /// </summary>
    public enum LinkTypes
    {
        [System.ComponentModel.Description("LL_TresorLinkHeader")] TresorLink,
        [System.ComponentModel.Description("LL_FolderLinkHeader")] FolderLink,
        [System.ComponentModel.Description("LL_FileLinkHeader")] FileLink,
        [System.ComponentModel.Description("LL_OldTresorInvitationLinkHeader")] OldTresorInvitationLink,
    }

    public enum ListViewMode { List, Icons }

    /// <summary>
    /// None is declared last with value 4, so default(MailProviders) is OutlookApp, not None.
    /// </summary>
    public enum MailProviders { OutlookApp, Gmail, OutlookWeb, YahooMail, None }

    public enum MemberType {
        [System.ComponentModel.Description("Members_MemberHeader")] Member,
        [System.ComponentModel.Description("Members_PendingMemberHeader")] PendingMember,
        [System.ComponentModel.Description("Members_LinkHeader")] Link,
        [System.ComponentModel.Description("Members_UnknownHeader")] Unknown
    }

    public enum MessageBoxIconTypes { Error, Warning, Success, None }

    public enum PasswordBoxStateColors { None, Red, Orange, Green }

    /// <summary>
    /// Without an access modifier this enum is internal and usable only inside its own assembly.
    /// </summary>
    enum PathLostResult { DisconnectTresor, ReconnectTresor, DoNothing}

    public enum PendingType
    {
        [System.ComponentModel.Description("Pending_BusinessMemberHeader")] Business,
        [System.ComponentModel.Description("Pending_MemberHeader")] Member,
        [System.ComponentModel.Description("Pending_PendingTresorHeader")] Tresor
    }

    public enum ProxySettingTypes {None, Autodetect, Manual }

    /// <summary>
    /// Values rise from Viewer 0 through Owner 3, and Unknown follows at 4, so Unknown is
    /// numerically higher than Owner.
    /// </summary>
    public enum Roles {
        [System.ComponentModel.Description("Enum_Role_Reader")]
        Viewer,
        [System.ComponentModel.Description("Enum_Role_Editor")]
        Editor,
        [System.ComponentModel.Description("Enum_Role_Manager")]
        Manager,
        [System.ComponentModel.Description("Enum_Role_Owner")]
        Owner,
        [System.ComponentModel.Description("Enum_Role_Unknown")]
        Unknown
    }

    /// <summary>
    /// Missing is 0, so an unassigned field or default(SelectableLanguage) reads as Missing rather
    /// than English.
    /// </summary>
    public enum SelectableLanguage { Missing, English, German, Hungarian, Spanish, French }

    /// <summary>
    /// None sits in the middle at 6, and RecentItem, User and PendingMember follow it as 7, 8 and
    /// 9.
    /// </summary>
    public enum SelectedContentType { Tresor, Directory, File, EncryptedLink, InvitationLink, Multi, None,
        RecentItem, User, PendingMember }

    public enum ShareState { ShareMain, InviteMembers, CreateLiveLink, EditLiveLink, SendLinkInEmail, ErrorState }

    public enum SortModes { Name, Date, Size }

    /// <summary>
    /// Member names are lowercase, so ToString yields "name" and "owner" exactly.
    /// </summary>
    public enum SortType {
        [System.ComponentModel.Description("EnumSort_name")]
        name,
        [System.ComponentModel.Description("EnumSort_owner")]
        owner
    }

    public enum SubscriptionType { Basic, Pro, Business }

    /// <summary>
    /// Ordered from newest to oldest, JustNow 0 through Older 5.
    /// </summary>
    public enum TimeFrame {
        [System.ComponentModel.Description("Recents_JustNowHeader")]
        JustNow,
        [System.ComponentModel.Description("Recents_TodayHeader")]
        Today,
        [System.ComponentModel.Description("Recents_ThisWeekHeader")]
        ThisWeek,
        [System.ComponentModel.Description("Recents_ThisMonthHeader")]
        ThisMonth,
        [System.ComponentModel.Description("Recents_LastMonthHeader")]
        LastMonth,
        [System.ComponentModel.Description("Recents_OlderHeader")]
        Older
    }

    /// <summary>
    /// Internal like PathLostResult; its ten members run from PreToday 0 to Older 9, a finer split
    /// than TimeFrame.
    /// </summary>
    enum TimeResolution {PreToday, Today,  Yesterday, ThisWeek, LastWeek, ThisMonth, LastMonth, ThisYear, LastYear, Older}

    public enum TresorIconOverlayTypes { None, Edit, Warning, Alert }

    public enum TresorIconTypes { Default, Syncing, Syncing_Inverse, Invitation, Download, Download_Inverse, Upload, Upload_Inverse, Init, Badged }

    /// <summary>
    /// Separator has no Description attribute, so reading that attribute finds nothing for it,
    /// unlike the ten members above it.
    /// </summary>
    public enum TresorVmType {
        [System.ComponentModel.Description("TresorHeader_Migrating")]
        Migrating,
        [System.ComponentModel.Description("TresorHeader_Common")]
        Common,
        [System.ComponentModel.Description("TresorHeader_BusinessInvitation")]
        BusinessInvitation,
        [System.ComponentModel.Description("TresorHeader_Invitation")]
        Invitation,
        [System.ComponentModel.Description("TresorHeader_FiredOrDeleted")]
        FiredOrDeleted,
        [System.ComponentModel.Description("TresorHeader_Pinned")]
        Pinned,
        [System.ComponentModel.Description("TresorHeader_Normal")]
        Normal,
        [System.ComponentModel.Description("MainWindow_SeparatorYour")]
        NormalYou,
        [System.ComponentModel.Description("MainWindow_SeparatorShared")]
        NormalSharedWithYou,
        [System.ComponentModel.Description("TresorHeader_FileSearchResult")]
        FileSearchResult,
        Separator
    }

    /// <summary>
    /// True is declared first with value 0, so default(TriBool) is True; Undefined has to be
    /// assigned explicitly.
    /// </summary>
    public enum TriBool { True, False, Undefined }

    public enum UserSortTpye {
        [System.ComponentModel.Description("EnumSortUser_name")]
        name,
        [System.ComponentModel.Description("EnumSortUser_email")]
        email,
        [System.ComponentModel.Description("EnumSortUser_tresors")]
        tresors
    }

    public enum ViewType { EncryptedLinks, Contacts, MyAccount, Settings }
}
