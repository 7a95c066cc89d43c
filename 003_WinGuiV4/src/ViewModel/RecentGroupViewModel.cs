using System.Collections.ObjectModel;
using System.Windows.Input;
using DotNetApiInterface;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A group of recent changes to several files (one user, one action, one tresor); Right opens it, Left closes it.
    /// </summary>
    public class RecentGroupViewModel : RecentItemViewModel
    {
        private bool isOpen;

        internal RecentGroupViewModel(RecentsViewModel host, AActivityGroup group, AActivityChangestamps changestamps, IRuntimeId tresorId,
            string tresorName, string tresorPath)
            : base(host, null, changestamps, tresorId, tresorName, tresorPath)
        {
            Action = group.Action;
            ModifierUserEmail = group.ModifierUserEmail;
            Timestamp = group.NewestDate;
            ChangeCount = (int)group.Count;
            GroupItems = new ObservableCollection<RecentItemViewModel>();
            LeftCommand = new DelegateCommand(arg => IsOpen = false);
            RightCommand = new DelegateCommand(arg => IsOpen = true);
        }

        public ObservableCollection<RecentItemViewModel> GroupItems { get; private set; }
        public ICommand LeftCommand { get; private set; }
        public ICommand RightCommand { get; private set; }

        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; NotifyPropertyChanged("IsOpen"); }
        }
    }
}
