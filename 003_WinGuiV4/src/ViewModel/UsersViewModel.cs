using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The contacts page: the current user's contacts, sorted by name, e-mail or the number of tresors shared with them.
    /// </summary>
    public class UsersViewModel : ViewModelBase
    {
        private UserViewModel selectedUser;

        public UsersViewModel()
        {
            Users = new ObservableCollection<UserViewModel>();
            EmailSort = UserSortTpye.name;
        }

        public ObservableCollection<UserViewModel> Users { get; private set; }
        public UserSortTpye EmailSort { get; private set; }
        public TriBool SortIncreasing { get; private set; }

        public UserViewModel SelectedUser
        {
            get { return selectedUser; }
            set
            {
                if (selectedUser == value)
                    return;
                selectedUser = value;
                if (selectedUser != null)
                    selectedUser.IsHighlighted = true;
                NotifyPropertyChanged("SelectedUser");
            }
        }

        /// <summary> Sorts by the given column, increasing unless told False; resort sorts the list at once. </summary>
        public void ChangeSortingMode(UserSortTpye mode, TriBool increasing, bool resort)
        {
            EmailSort = mode;
            SortIncreasing = increasing;
            NotifyPropertyChanged("EmailSort");
            if (!resort)
                return;
            var sorted = Sort(Users, mode, increasing);
            for (int i = 0; i < sorted.Count; i++)
            {
                int old = Users.IndexOf(sorted[i]);
                if (old != i)
                    Users.Move(old, i);
            }
        }

        internal static List<UserViewModel> Sort(IEnumerable<UserViewModel> users, UserSortTpye mode, TriBool increasing)
        {
            Func<UserViewModel, object> key;
            switch (mode)
            {
                case UserSortTpye.email:
                    key = x => x.Email;
                    break;
                case UserSortTpye.tresors:
                    key = x => x.SharedTresors.Count;
                    break;
                default:
                    key = x => x.Name;
                    break;
            }
            var ordered = increasing == TriBool.False
                ? users.OrderByDescending(key).ThenBy(x => x.Email, StringComparer.CurrentCultureIgnoreCase)
                : users.OrderBy(key).ThenBy(x => x.Email, StringComparer.CurrentCultureIgnoreCase);
            return ordered.ToList();
        }
    }
}
