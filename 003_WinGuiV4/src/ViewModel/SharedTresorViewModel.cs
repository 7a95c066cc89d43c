using DotNetApiInterface;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A tresor that the current user shares with a contact (a line of SharedTresorsWindow).
    /// </summary>
    public class SharedTresorViewModel : ViewModelBase
    {
        public SharedTresorViewModel(IRuntimeId tresorId, string name)
        {
            TresorId = tresorId;
            Name = name;
        }

        public IRuntimeId TresorId { get; private set; }
        public string Name { get; private set; }
    }
}
