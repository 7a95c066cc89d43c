namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A member of the tresor by whom the activity wall can be filtered (no e-mail: everyone).
    /// </summary>
    public class FilteringUser
    {
        public FilteringUser(string email, string displayName)
        {
            Email = email;
            DisplayName = displayName;
        }

        public string Email { get; private set; }
        public string DisplayName { get; private set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
