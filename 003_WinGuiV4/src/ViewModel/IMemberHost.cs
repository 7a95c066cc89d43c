/*
 * Role editing host: read-only enabled flags, a replaceable role list and a selected role.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace WinGuiV4.ViewModel {
    public interface IMemberHost {
        ICommand RemoveInvitationFromList { get; set; }
        bool IsOwnerEnabled { get; }
        bool IsManagerEnabled { get; }
        bool IsEditorEnabled { get; }
        bool IsReaderEnabled { get; }
        /// <summary>
        /// Assigning a new collection raises no CollectionChanged by itself.
        /// </summary>
        ObservableCollection<RolesViewModel> AvailableRoles { get; set; }
        RolesViewModel SelectedNewRole { get; set; }
    }
}
