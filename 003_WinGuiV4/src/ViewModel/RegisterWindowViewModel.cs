using System.Windows.Input;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The view-model of the registration page (RegisterWindow); RegisterModel sets its commands.
    /// </summary>
    public class RegisterWindowViewModel : ViewModelBase
    {
        private string email;
        private string firstName;
        private string lastName;
        private ZenlavoLanguage selectedLanguage;
        private bool isBusy;
        private bool shouldDeleteAccount;
        private bool wrongReferralCodeError;
        private bool isAutomaticReferralId;
        private bool wrongEmailFormatError;
        private bool isEmailPrefilled;
        private bool isFirstNamePrefilled;
        private bool isLastNamePrefilled;
        private bool prefillEnded;

        public ICommand Back { get; set; }
        public ICommand PasswordPolicyCommand { get; set; }
        public ICommand DeleteAccountCommand { get; set; }

        /// <summary>Registers; the parameter is the page's password box.</summary>
        public ICommand SignUp { get; set; }
        public ICommand SaveFilledData { get; set; }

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

        public string FirstName
        {
            get { return firstName; }
            set
            {
                if (firstName == value)
                    return;
                firstName = value;
                NotifyPropertyChanged("FirstName");
            }
        }

        public string LastName
        {
            get { return lastName; }
            set
            {
                if (lastName == value)
                    return;
                lastName = value;
                NotifyPropertyChanged("LastName");
            }
        }

        public ZenlavoLanguage SelectedLanguage
        {
            get { return selectedLanguage; }
            set
            {
                if (selectedLanguage == value)
                    return;
                selectedLanguage = value;
                NotifyPropertyChanged("SelectedLanguage");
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

        /// <summary>The address is already registered: the page offers to delete that account.</summary>
        public bool ShouldDeleteAccount
        {
            get { return shouldDeleteAccount; }
            set
            {
                if (shouldDeleteAccount == value)
                    return;
                shouldDeleteAccount = value;
                NotifyPropertyChanged("ShouldDeleteAccount");
            }
        }

        public bool WrongReferralCodeError
        {
            get { return wrongReferralCodeError; }
            set
            {
                if (wrongReferralCodeError == value)
                    return;
                wrongReferralCodeError = value;
                NotifyPropertyChanged("WrongReferralCodeError");
            }
        }

        public bool IsAutomaticReferralId
        {
            get { return isAutomaticReferralId; }
            set
            {
                if (isAutomaticReferralId == value)
                    return;
                isAutomaticReferralId = value;
                NotifyPropertyChanged("IsAutomaticReferralId");
            }
        }

        public bool WrongEmailFormatError
        {
            get { return wrongEmailFormatError; }
            set
            {
                if (wrongEmailFormatError == value)
                    return;
                wrongEmailFormatError = value;
                NotifyPropertyChanged("WrongEmailFormatError");
            }
        }

        public bool IsEmailPrefilled
        {
            get { return isEmailPrefilled; }
            set
            {
                if (isEmailPrefilled == value)
                    return;
                isEmailPrefilled = value;
                NotifyPropertyChanged("IsEmailPrefilled");
            }
        }

        public bool IsFirstNamePrefilled
        {
            get { return isFirstNamePrefilled; }
            set
            {
                if (isFirstNamePrefilled == value)
                    return;
                isFirstNamePrefilled = value;
                NotifyPropertyChanged("IsFirstNamePrefilled");
            }
        }

        public bool IsLastNamePrefilled
        {
            get { return isLastNamePrefilled; }
            set
            {
                if (isLastNamePrefilled == value)
                    return;
                isLastNamePrefilled = value;
                NotifyPropertyChanged("IsLastNamePrefilled");
            }
        }

        public bool PrefillEnded
        {
            get { return prefillEnded; }
            set
            {
                if (prefillEnded == value)
                    return;
                prefillEnded = value;
                NotifyPropertyChanged("PrefillEnded");
            }
        }

        /// <summary>
        /// Readies the page for a new registration: the error and busy states are cleared, the entered data too when asked,
        /// and the account's language is the program's.
        /// </summary>
        public void InitializeRegisterViewModel(bool erasePreviousData)
        {
            if (erasePreviousData)
            {
                Email = string.Empty;
                FirstName = string.Empty;
                LastName = string.Empty;
            }

            IsBusy = false;
            ShouldDeleteAccount = false;
            WrongReferralCodeError = false;
            WrongEmailFormatError = false;
            IsEmailPrefilled = false;
            IsFirstNamePrefilled = false;
            IsLastNamePrefilled = false;
            PrefillEnded = false;
            SelectedLanguage = new ZenlavoLanguage { Language = App.Current.Global.SelectedZenlavoLanguage };
        }
    }
}
