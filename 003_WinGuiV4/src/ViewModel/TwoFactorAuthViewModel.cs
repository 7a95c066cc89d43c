using System.Collections.ObjectModel;
using System.Security;
using System.Windows.Input;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The view-model of the two-factor page (TwoFactorAuthWindow): the ways the account can receive a code, the chosen way and the code.
    /// </summary>
    public class TwoFactorAuthViewModel : ViewModelBase
    {
        private TwoFactorType verificationMode;
        private TwoFactorType defaultType;
        private string twoFactorVerificationCode;
        private string selectedIdentifier;
        private bool verifying;
        private bool loggingIn;
        private bool changingPassword;
        private bool rememberMeOnThisComputer;
        private bool availableSms;
        private bool availableVoice;
        private bool availableEmail;
        private bool availableAuthenticator;
        private bool availableOneTimePassword;

        public ICommand VerifyTheCodeCommand { get; set; }
        public ICommand VerifyViaEmailCommand { get; set; }
        public ICommand VerifyViaAuthenticatorCommand { get; set; }
        public ICommand VerifyViaSmsCommand { get; set; }
        public ICommand VerifyViaVoiceCommand { get; set; }
        public ICommand VerifyViaOneTimePasswordCommand { get; set; }
        public ICommand BackToLoginCommand { get; set; }
        public ICommand BackToVerificationCommand { get; set; }

        /// <summary>The phone numbers the code can be sent to (SMS, voice call).</summary>
        public ObservableCollection<string> Identifiers { get; private set; }

        /// <summary>The e-mail addresses the code can be sent to.</summary>
        public ObservableCollection<string> Mails { get; private set; }

        public TwoFactorAuthViewModel()
        {
            Identifiers = new ObservableCollection<string>();
            Mails = new ObservableCollection<string>();
        }

        public TwoFactorType VerificationMode
        {
            get { return verificationMode; }
            set
            {
                if (verificationMode == value)
                    return;
                verificationMode = value;
                NotifyPropertyChanged("VerificationMode");
            }
        }

        public TwoFactorType Default
        {
            get { return defaultType; }
            set
            {
                if (defaultType == value)
                    return;
                defaultType = value;
                NotifyPropertyChanged("Default");
            }
        }

        public string TwoFactorVerificationCode
        {
            get { return twoFactorVerificationCode; }
            set
            {
                if (twoFactorVerificationCode == value)
                    return;
                twoFactorVerificationCode = value;
                NotifyPropertyChanged("TwoFactorVerificationCode");
            }
        }

        public string SelectedIdentifier
        {
            get { return selectedIdentifier; }
            set
            {
                if (selectedIdentifier == value)
                    return;
                selectedIdentifier = value;
                NotifyPropertyChanged("SelectedIdentifier");
            }
        }

        public bool Verifying
        {
            get { return verifying; }
            set
            {
                if (verifying == value)
                    return;
                verifying = value;
                NotifyPropertyChanged("Verifying");
            }
        }

        public bool LoggingIn
        {
            get { return loggingIn; }
            set
            {
                if (loggingIn == value)
                    return;
                loggingIn = value;
                NotifyPropertyChanged("LoggingIn");
            }
        }

        public bool ChangingPassword
        {
            get { return changingPassword; }
            set
            {
                if (changingPassword == value)
                    return;
                changingPassword = value;
                NotifyPropertyChanged("ChangingPassword");
            }
        }

        public bool RememberMeOnThisComputer
        {
            get { return rememberMeOnThisComputer; }
            set
            {
                if (rememberMeOnThisComputer == value)
                    return;
                rememberMeOnThisComputer = value;
                NotifyPropertyChanged("RememberMeOnThisComputer");
            }
        }

        public bool AvailableSms
        {
            get { return availableSms; }
            set
            {
                if (availableSms == value)
                    return;
                availableSms = value;
                NotifyPropertyChanged("AvailableSms");
            }
        }

        public bool AvailableVoice
        {
            get { return availableVoice; }
            set
            {
                if (availableVoice == value)
                    return;
                availableVoice = value;
                NotifyPropertyChanged("AvailableVoice");
            }
        }

        public bool AvailableEmail
        {
            get { return availableEmail; }
            set
            {
                if (availableEmail == value)
                    return;
                availableEmail = value;
                NotifyPropertyChanged("AvailableEmail");
            }
        }

        public bool AvailableAuthenticator
        {
            get { return availableAuthenticator; }
            set
            {
                if (availableAuthenticator == value)
                    return;
                availableAuthenticator = value;
                NotifyPropertyChanged("AvailableAuthenticator");
            }
        }

        public bool AvailableOneTimePassword
        {
            get { return availableOneTimePassword; }
            set
            {
                if (availableOneTimePassword == value)
                    return;
                availableOneTimePassword = value;
                NotifyPropertyChanged("AvailableOneTimePassword");
            }
        }

        /// <summary>Clears the page for a new two-factor sign-in.</summary>
        public void Initialize()
        {
            AvailableSms = false;
            AvailableVoice = false;
            AvailableEmail = false;
            AvailableAuthenticator = false;
            AvailableOneTimePassword = false;
            Default = default(TwoFactorType);
            VerificationMode = default(TwoFactorType);
            Identifiers.Clear();
            Mails.Clear();
            SelectedIdentifier = string.Empty;
            TwoFactorVerificationCode = string.Empty;
            Verifying = false;
            LoggingIn = false;
            ChangingPassword = false;
        }

        /// <summary>The code is to be entered for the given way; the code entered so far is cleared.</summary>
        public void SetMode(TwoFactorType type)
        {
            VerificationMode = type;
            TwoFactorVerificationCode = string.Empty;
        }

        /// <summary>Adds the phone numbers that are not listed yet; the primary one (else the first) becomes the selected one.</summary>
        public void MaybeAddIdentifiers(SecureString[] identifiers, SecureString primaryIdentifier)
        {
            var primary = maybeAdd(Identifiers, identifiers, primaryIdentifier);
            if (!string.IsNullOrEmpty(primary))
                SelectedIdentifier = primary;
            else if (string.IsNullOrEmpty(SelectedIdentifier) && Identifiers.Count > 0)
                SelectedIdentifier = Identifiers[0];
        }

        /// <summary>Adds the e-mail addresses that are not listed yet.</summary>
        public void MaybeAddMails(SecureString[] identifiers, SecureString primaryIdentifier)
        {
            maybeAdd(Mails, identifiers, primaryIdentifier);
        }

        private static string maybeAdd(ObservableCollection<string> list, SecureString[] identifiers, SecureString primaryIdentifier)
        {
            if (identifiers != null)
            {
                foreach (var identifier in identifiers)
                {
                    var text = identifier.ToStringFromSecureString();
                    if (!string.IsNullOrEmpty(text) && !list.Contains(text))
                        list.Add(text);
                }
            }

            var primary = primaryIdentifier.ToStringFromSecureString();
            if (!string.IsNullOrEmpty(primary) && !list.Contains(primary))
                list.Add(primary);
            return primary;
        }

        /// <summary>Opens the account's default way; without one, the first available.</summary>
        public void OpenDefault()
        {
            if (Default == default(TwoFactorType))
            {
                if (AvailableSms)
                    Default = TwoFactorType.Sms;
                else if (AvailableVoice)
                    Default = TwoFactorType.Voice;
                else if (AvailableEmail)
                    Default = TwoFactorType.Email;
                else if (AvailableAuthenticator)
                    Default = TwoFactorType.Authenticator;
                else if (AvailableOneTimePassword)
                    Default = TwoFactorType.OneTimePassword;
            }
            SetMode(Default);
        }
    }
}
