using System;
using System.Threading.Tasks;
using System.Windows.Input;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A role that can be chosen for a member; a role the plan does not allow runs the upgrade prompt when chosen.
    /// </summary>
    public class RolesViewModel : ViewModelBase
    {
        private Roles role;
        public Roles Role
        {
            get { return this.role; }
            set { if (this.role != value) { this.role = value; NotifyPropertyChanged("Role"); } }
        }

        private bool isEnabled;
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set { if (this.isEnabled != value) { this.isEnabled = value; NotifyPropertyChanged("IsEnabled"); } }
        }


        /// <summary>Runs the upgrade prompt of a role that is not enabled.</summary>
        public ICommand UpgradeCommand { get; private set; }

        public RolesViewModel(Roles role, bool isEnabled = true, Func<Task> upgrade = null)
        {
            Role = role;
            IsEnabled = isEnabled;
            UpgradeCommand = new AsyncDelegateCommand(async arg =>
            {
                if (upgrade != null)
                {
                    await upgrade();
                }
            });
        }
    }
}
