namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A tresor in the recents page's tresor filter: shown on the page while IsSelected (OriginalSelected: as the core has it saved).
    /// </summary>
    public class SelectableTresorViewModel : ViewModelBase
    {
        private bool isSelected;

        public SelectableTresorViewModel(bool selected)
        {
            isSelected = selected;
            OriginalSelected = selected;
        }

        public TresorViewModel TresorVM { get; set; }
        public bool OriginalSelected { get; set; }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; NotifyPropertyChanged("IsSelected"); }
        }

        public override string ToString()
        {
            return TresorVM?.Name;
        }
    }
}
