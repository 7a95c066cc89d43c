using System.Windows.Input;
using WinGuiV4.Properties;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The view-model of the page that shows a conflict with the company's policy (AdminPolicyConflictWindow): the texts of the conflict,
    /// and whether the user may try to get back in (only while still signed in).
    /// </summary>
    public class AdminPolicyViewModel : ViewModelBase
    {
        private string header;
        private string description;
        private string secondDescription;
        private bool canLogBackIn;

        public ICommand ContactSysadminCommand { get; set; }
        public ICommand GoToLoginCommand { get; set; }
        public ICommand LogBackInCommand { get; set; }

        public string Header
        {
            get { return header; }
            set
            {
                if (header == value)
                    return;
                header = value;
                NotifyPropertyChanged("Header");
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                if (description == value)
                    return;
                description = value;
                NotifyPropertyChanged("Description");
            }
        }

        public string SecondDescription
        {
            get { return secondDescription; }
            set
            {
                if (secondDescription == value)
                    return;
                secondDescription = value;
                NotifyPropertyChanged("SecondDescription");
            }
        }

        public bool CanLogBackIn
        {
            get { return canLogBackIn; }
            set
            {
                if (canLogBackIn == value)
                    return;
                canLogBackIn = value;
                NotifyPropertyChanged("CanLogBackIn");
            }
        }

        public void Initialize(PolicyConflictType conflictType, bool isLoggedOut)
        {
            CanLogBackIn = !isLoggedOut;
            switch (conflictType)
            {
                case PolicyConflictType.IpConflict:
                    set(Resources.Policy_IpConflict1, Resources.Policy_IpConflict2, Resources.Policy_IpConflict3);
                    break;
                case PolicyConflictType.LoginTimeout:
                    set(Resources.Policy_LoginTimeout1, Resources.Policy_LoginTimeout2, "");
                    break;
                case PolicyConflictType.PlatformDisabled:
                    set(Resources.Policy_PlatformConflict1, Resources.Policy_PlatformConflict2, Resources.Policy_PlatformConflict3);
                    break;
                case PolicyConflictType.SessionTimeout:
                    set(Resources.Policy_SessionConflict1, Resources.Policy_SessionConflict2, "");
                    break;
                case PolicyConflictType.TwoFactor:
                    set(Resources.Policy_TwoFactorConflict1, Resources.Policy_TwoFactorConflict2, Resources.Policy_TwoFactorConflict3);
                    break;
                case PolicyConflictType.UserDisabled:
                    set(Resources.Policy_UserDisabled1, Resources.Policy_UserDisabled2, Resources.Policy_UserDisabled3);
                    break;
                case PolicyConflictType.RegionDisabled:
                    set(Resources.Policy_RegionConflict1, Resources.Policy_RegionConflict2, Resources.Policy_RegionConflict3);
                    break;
                case PolicyConflictType.PasswordChanged:
                    set(Resources.Policy_PasswordChanged, Resources.Policy_PasswordChanged2, Resources.Policy_PasswordChanged3);
                    break;
                default:
                    set(Resources.Login_LoginFailed, "", "");
                    break;
            }
        }

        private void set(string header, string description, string secondDescription)
        {
            Header = header;
            Description = description;
            SecondDescription = secondDescription;
        }
    }
}
