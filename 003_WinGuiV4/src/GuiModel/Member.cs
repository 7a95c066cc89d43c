using DotNetApiInterface;
using WinGuiV4.ViewModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// Represents a user of a collection
    /// Contains the user record id and the user's data
    /// </summary>
    public class Member
    {
        public uint RecordId { get; set; }
        public AUserData UserData { get; set; }
        public MemberViewModel MemberVM { get; set; }

        /// <summary>
        /// MemberVM is not set by this constructor and stays null until assigned after
        /// construction.
        /// </summary>
        public Member(uint recordId, AUserData data)
        {
            RecordId = recordId;
            UserData = data;
            if (MemberVM != null)
                MemberVM.IsChanging = true;
        }
    }
}
