/*
 * Nine activity filters numbered 0 to 8, each tagged with a System.ComponentModel Description
 * attribute whose string can be read by reflection.
 */
using System.ComponentModel;

namespace WinGuiV4.ViewModel {
    internal enum FilterByActivity : int {
        /// <summary>
        /// Renaming a Description string changes what reflection returns for that member,
        /// independent of the member's own name.
        /// </summary>
        [Description("ActivityWall_Enum_AllActivity")]
        AllActivities = 0,
        [Description("ActivityWall_Enum_AllFileActivity")]
        AllFileActivities = 1,
        [Description("ActivityWall_Enum_AllMemberActivity")]
        AllMemberActivities = 2,
        [Description("ActivityWall_Enum_FilesAdded")]
        FileAdded = 3,
        [Description("ActivityWall_Enum_FilesEdited")]
        FileEdited = 4,
        [Description("ActivityWall_Enum_FilesDeleted")]
        FileDeleted = 5,
        [Description("ActivityWall_Enum_MembersJoined")]
        MemberJoined = 6,
        [Description("ActivityWall_Enum_MembersRoleChanged")]
        MemberRoleChanged = 7,
        [Description("ActivityWall_Enum_MembersLeft")]
        MemberLeft = 8,
    }
}
