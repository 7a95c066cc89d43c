using DotNetApiInterface.Enums;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The rename dialog of a tresor (RenameTresorDialog). A shared tresor is renamed for all its members only if the
    /// user asks so (RenameForAll) and may do it (a manager or the owner); otherwise TresorsModel gives it a name that only
    /// this user sees.
    /// </summary>
    public class RenameTresorViewModel : ViewModelBase
    {
        public RenameTresorViewModel(string tresorName, TresorPermissionType tresorPermission, bool isShared)
        {
            TresorName = tresorName;
            NewTresorName = tresorName;
            CanRenameForAll = isShared && (tresorPermission == TresorPermissionType.Manager || tresorPermission == TresorPermissionType.Owner);
        }

        /// <summary>The tresor's name now.</summary>
        public string TresorName { get; private set; }

        /// <summary>Whether the rename-for-all choice is offered.</summary>
        public bool CanRenameForAll { get; private set; }

        private string newTresorName;
        public string NewTresorName
        {
            get { return newTresorName; }
            set
            {
                if (string.Equals(newTresorName, value))
                    return;
                newTresorName = value;
                NotifyPropertyChanged("NewTresorName");
            }
        }

        private bool renameForAll;
        public bool RenameForAll
        {
            get { return renameForAll; }
            set
            {
                if (renameForAll == value)
                    return;
                renameForAll = value;
                NotifyPropertyChanged("RenameForAll");
            }
        }
    }
}
