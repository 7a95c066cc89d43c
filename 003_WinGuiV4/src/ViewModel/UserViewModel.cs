using System.Collections.ObjectModel;
using System.Windows.Input;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A contact of the current user and the tresors shared with them; TresorCommand opens one of those tresors.
    /// </summary>
    public class UserViewModel : ViewModelBase
    {
        private bool isHighlighted;

        public UserViewModel(string name, string email)
        {
            Name = name;
            Email = email;
            SharedTresors = new ObservableCollection<SharedTresorViewModel>();
        }

        public string Name { get; private set; }
        public string Email { get; private set; }
        public ObservableCollection<SharedTresorViewModel> SharedTresors { get; private set; }
        public ICommand TresorCommand { get; set; }

        public bool IsHighlighted
        {
            get { return isHighlighted; }
            set
            {
                if (isHighlighted == value)
                    return;
                isHighlighted = value;
                NotifyPropertyChanged("IsHighlighted");
            }
        }
    }
}
