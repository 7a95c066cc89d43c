using System.Collections.ObjectModel;
using System.Linq;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A folder of the tresor in the selective sync tree. Checked: the folder and its subfolders sync; unchecked: it does not;
    /// null: only some of its subfolders sync. Its subfolders are loaded when it is expanded (SelectiveSyncModel).
    /// </summary>
    public class SelectiveSyncItemViewModel : ViewModelBase
    {
        public SelectiveSyncItemViewModel(string name, string relPath, SelectiveSyncItemViewModel parent, bool? isChecked)
        {
            Name = name;
            RelPath = relPath;
            Parent = parent;
            this.isChecked = isChecked;
            Children = new ObservableCollection<SelectiveSyncItemViewModel>();
        }

        public string Name { get; private set; }

        /// <summary>The folder's path in the tresor ("" is the tresor's root).</summary>
        public string RelPath { get; private set; }

        public SelectiveSyncItemViewModel Parent { get; private set; }

        public ObservableCollection<SelectiveSyncItemViewModel> Children { get; private set; }

        /// <summary>Whether the subfolders were loaded.</summary>
        public bool IsLoaded { get; set; }

        private bool? isChecked;
        public bool? IsChecked
        {
            get { return isChecked; }
            set { setIsChecked(value ?? false, true, true); }
        }

        private void setIsChecked(bool? value, bool updateChildren, bool updateParent)
        {
            if (isChecked == value)
                return;
            isChecked = value;
            if (updateChildren && value.HasValue)
            {
                foreach (var child in Children)
                    child.setIsChecked(value, true, false);
            }
            if (updateParent && Parent != null)
                Parent.childChanged();
            NotifyPropertyChanged("IsChecked");
        }

        private void childChanged()
        {
            bool? state = Children.All(c => c.IsChecked == true) ? true : Children.All(c => c.IsChecked == false) ? (bool?) false : null;
            setIsChecked(state, false, true);
        }

        private bool isExpanded;
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded == value)
                    return;
                isExpanded = value;
                NotifyPropertyChanged("IsExpanded");
            }
        }
    }
}
