using System.Windows.Input;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The view-model of the page that says the company's policy requires two-factor sign-in to be set up first (MustSetupTwoFactorWindow).
    /// </summary>
    public class MustSetupTwoFactorViewModel : ViewModelBase
    {
        public ICommand ContactSysadminCommand { get; set; }
        public ICommand SetupTwoFactorOnWebsiteCommand { get; set; }
        public ICommand GoToLoginCommand { get; set; }
    }
}
