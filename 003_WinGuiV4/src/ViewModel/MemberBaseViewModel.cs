namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// An entry of the members list of the share dialog: a member, an invitation link or a separator.
    /// </summary>
    public abstract class MemberBaseViewModel : ViewModelBase
    {
        /// <summary>Lets go of what the entry holds when the list is thrown away.</summary>
        public virtual void Clear()
        {
        }
    }
}
