using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A folder of a lazily loaded folder tree: until its children are loaded it holds one empty placeholder child (so it can be expanded)
    /// </summary>
    public abstract class TreeViewItemViewModelBase : ViewModelBase
    {
        private bool _isExpanded;
        private bool _isSelected;

        public TreeViewItemViewModelBase Parent { get; private set; }

        /// <summary>
        /// Path of the folder relative to the tresor's root, with its name ("" for the root)
        /// </summary>
        public string NameAndRelPath { get; protected set; }

        public RangeObservableCollection<ClassicTreeItemViewModel> Children { get; private set; }

        /// <summary>
        /// True until the children are loaded
        /// </summary>
        public bool IsLoading { get; private set; }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set { if (_isExpanded == value) return; _isExpanded = value; NotifyPropertyChanged("IsExpanded"); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { if (_isSelected == value) return; _isSelected = value; NotifyPropertyChanged("IsSelected"); }
        }

        protected TreeViewItemViewModelBase(TreeViewItemViewModelBase parent)
        {
            Parent = parent;
            Children = new RangeObservableCollection<ClassicTreeItemViewModel> { null };
            IsLoading = true;
        }

        public bool IsRootItem()
        {
            return Parent == null;
        }

        /// <summary>
        /// The children are loaded (none yet): the placeholder goes
        /// </summary>
        public void InitEmptyChildren()
        {
            Children.Clear();
            IsLoading = false;
        }

        /// <summary>
        /// The relative path of a child folder of the item
        /// </summary>
        public static string BuildRelPath(string name, TreeViewItemViewModelBase parent)
        {
            if (parent == null || parent.IsRootItem() || string.IsNullOrEmpty(parent.NameAndRelPath))
                return name;
            return parent.NameAndRelPath + "/" + name;
        }
    }

    /// <summary>
    /// A folder of the tree of the move/copy target picker
    /// </summary>
    public class ClassicTreeItemViewModel : TreeViewItemViewModelBase, IComparable<ClassicTreeItemViewModel>
    {
        public string Name { get; private set; }

        /// <summary>
        /// Chooses the folder
        /// </summary>
        public ICommand DoubleClickCommand { get; private set; }

        /// <param name="nameOrRelPath">the tresor's name for the root, else the folder's relative path</param>
        public ClassicTreeItemViewModel(string nameOrRelPath, ClassicTreeItemViewModel parent, Action chosen) : base(parent)
        {
            NameAndRelPath = parent == null ? "" : nameOrRelPath;
            var names = nameOrRelPath.Replace('\\', '/').TrimEnd('/').Split('/');
            Name = parent == null ? nameOrRelPath : names[names.Length - 1];
            DoubleClickCommand = new DelegateCommand(sender => chosen?.Invoke());
        }

        public int CompareTo(ClassicTreeItemViewModel other)
        {
            return string.Compare(Name, other?.Name, StringComparison.OrdinalIgnoreCase);
        }
    }

    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Add(item);
        }
    }
}
