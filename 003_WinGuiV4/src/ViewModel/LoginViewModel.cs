using System.Windows.Input;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The view-model of the sign-in page (LoginWindow).
    /// </summary>
    public class LoginViewModel : ViewModelBase
    {
        private string email;
        private bool rememberMe = true;
        private bool isBusy;

        public string Email
        {
            get { return email; }
            set
            {
                if (email == value)
                    return;
                email = value;
                NotifyPropertyChanged("Email");
            }
        }

        public bool RememberMe
        {
            get { return rememberMe; }
            set
            {
                if (rememberMe == value)
                    return;
                rememberMe = value;
                NotifyPropertyChanged("RememberMe");
            }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (isBusy == value)
                    return;
                isBusy = value;
                NotifyPropertyChanged("IsBusy");
            }
        }

        /// <summary>Signs in; the parameter is the page's password box.</summary>
        public ICommand LoginCommand { get; set; }

        /// <summary>Goes to the registration page.</summary>
        public ICommand SignUpCommand { get; set; }
    }
}
