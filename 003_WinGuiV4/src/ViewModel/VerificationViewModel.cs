using System.Windows.Input;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The view-model of the e-mail verification page (VerificationWindow).
    /// </summary>
    public class VerificationViewModel : ViewModelBase
    {
        private string email;
        private bool resendingEmail;
        private bool resentEmail;

        public ICommand ResendVerificationEmail { get; set; }
        public ICommand BackToRegister { get; set; }
        public ICommand ContactSupport { get; set; }

        /// <summary>The address the verification e-mail went to.</summary>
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

        public bool ResendingEmail
        {
            get { return resendingEmail; }
            set
            {
                if (resendingEmail == value)
                    return;
                resendingEmail = value;
                NotifyPropertyChanged("ResendingEmail");
            }
        }

        public bool ResentEmail
        {
            get { return resentEmail; }
            set
            {
                if (resentEmail == value)
                    return;
                resentEmail = value;
                NotifyPropertyChanged("ResentEmail");
            }
        }
    }
}
