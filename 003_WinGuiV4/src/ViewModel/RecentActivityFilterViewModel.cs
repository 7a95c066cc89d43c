using DotNetApiInterface.Enums;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A kind of file change that the recents page shows while IsSelected (OriginalSelected: as the core has it saved).
    /// </summary>
    public class RecentActivityFilterViewModel : ViewModelBase
    {
        private bool isSelected;

        public RecentActivityFilterViewModel(ActivityAction activity, string name)
        {
            Activity = activity;
            Name = name;
            isSelected = true;
            OriginalSelected = true;
        }

        public ActivityAction Activity { get; private set; }
        public string Name { get; private set; }
        public bool OriginalSelected { get; set; }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; NotifyPropertyChanged("IsSelected"); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
