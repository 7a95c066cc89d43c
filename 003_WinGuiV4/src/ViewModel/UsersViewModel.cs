using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The contacts page: the current user's contacts, sorted by name, e-mail or the number of tresors shared with them;
    /// the search text narrows them to those whose name or e-mail holds it.
    /// </summary>
    public class UsersViewModel : ViewModelBase
    {
        private UserViewModel selectedUser;
        private List<UserViewModel> allUsers = new List<UserViewModel>();
        private string searchText;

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

        public string SearchText
        {
            get { return searchText; }
            set
            {
                if (searchText == value)
                    return;
                searchText = value;
                NotifyPropertyChanged("SearchText");
                showUsers();
            }
        }

        /// <summary> The contacts of the user: those that the search text matches are listed, in the sort order. </summary>
        public void SetUsers(IEnumerable<UserViewModel> users)
        {
            allUsers = users.ToList();
            showUsers();
        }

        private void showUsers()
        {
            Users.Clear();
            foreach (var user in Sort(allUsers.Where(x => Matches(x, SearchText)), EmailSort, SortIncreasing))
                Users.Add(user);
        }

        /// <summary> The contact's name or e-mail holds the search text, in any case; an empty search matches every contact. </summary>
        internal static bool Matches(UserViewModel user, string search)
        {
            return string.IsNullOrEmpty(search)
                || user.Name.IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0
                || user.Email.IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0;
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
