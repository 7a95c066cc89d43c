using System;
using System.Windows.Input;
using DotNetApiInterface;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// An entry of the tresor list: a tresor, an invitation, a separator...; its commands are those of the list (Host).
    /// </summary>
    public abstract class CommonTresorViewModel : ViewModelBase, ISelectedContentOperator, IDisposable
    {
        protected CommonTresorViewModel(string name, TresorsViewModel host, IRuntimeId id)
        {
            this._name = name;
            Host = host;
            Id = id;
        }

        protected CommonTresorViewModel(string name, MainWindowViewModel host, IRuntimeId id)
            : this(name, host?.TresorsVM, id)
        {
        }

        public TresorsViewModel Host { get; set; }

        public IRuntimeId Id { get; set; }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        private TresorIconTypes iconType = TresorIconTypes.Default;
        public TresorIconTypes IconType
        {
            get { return iconType; }
            set
            {
                if (Equals(iconType, value))
                    return;
                iconType = value;
                NotifyPropertyChanged("IconType");
            }
        }

        private TresorIconOverlayTypes overlay = TresorIconOverlayTypes.None;
        public TresorIconOverlayTypes Overlay
        {
            get { return overlay; }
            set
            {
                if (Equals(overlay, value))
                    return;
                overlay = value;
                NotifyPropertyChanged("Overlay");
            }
        }

        private bool inSpecialState;
        public bool InSpecialState
        {
            get { return inSpecialState; }
            set
            {
                if (Equals(inSpecialState, value))
                    return;
                inSpecialState = value;
                NotifyPropertyChanged("InSpecialState");
            }
        }

        private string stateString;
        public string StateString
        {
            get { return stateString; }
            set
            {
                if (Equals(stateString, value))
                    return;
                stateString = value;
                NotifyPropertyChanged("StateString");
            }
        }

        private string owner;
        public string Owner
        {
            get { return owner; }
            set
            {
                if (Equals(owner, value))
                    return;
                owner = value;
                NotifyPropertyChanged("Owner");
            }
        }

        private ulong? sizeInBytes;
        public ulong? SizeInBytes
        {
            get { return sizeInBytes; }
            set
            {
                if (Equals(sizeInBytes, value))
                    return;
                sizeInBytes = value;
                NotifyPropertyChanged("SizeInBytes");
            }
        }

        private bool elevatedStateSecurity;
        public bool ElevatedStateSecurity
        {
            get { return elevatedStateSecurity; }
            set
            {
                if (Equals(elevatedStateSecurity, value))
                    return;
                elevatedStateSecurity = value;
                NotifyPropertyChanged("ElevatedStateSecurity");
            }
        }

        private bool shouldRefreshMembers;
        public bool ShouldRefreshMembers
        {
            get { return shouldRefreshMembers; }
            set
            {
                if (Equals(shouldRefreshMembers, value))
                    return;
                shouldRefreshMembers = value;
                NotifyPropertyChanged("ShouldRefreshMembers");
            }
        }

        private bool isNormalHighlighted;
        public bool IsNormalHighlighted
        {
            get { return isNormalHighlighted; }
            set
            {
                if (Equals(isNormalHighlighted, value))
                    return;
                isNormalHighlighted = value;
                NotifyPropertyChanged("IsNormalHighlighted");
            }
        }

        private bool isFadingHighlighted;
        public bool IsFadingHighlighted
        {
            get { return isFadingHighlighted; }
            set
            {
                if (Equals(isFadingHighlighted, value))
                    return;
                isFadingHighlighted = value;
                NotifyPropertyChanged("IsFadingHighlighted");
            }
        }

        private bool filteredOut;
        /// <summary>The search text of the list leaves the entry out (TresorsModel.NarrowByName).</summary>
        public bool FilteredOut
        {
            get { return filteredOut; }
            set
            {
                if (Equals(filteredOut, value))
                    return;
                filteredOut = value;
                NotifyPropertyChanged("FilteredOut");
            }
        }

        /// <summary>The kind of the entry, which places it in the list (TresorsViewModel.ReSort).</summary>
        public virtual TresorVmType TresorVmType
        {
            get { return getTresorVmType(); }
        }

        public virtual TresorVmType getTresorVmType()
        {
            return TresorVmType.Common;
        }

        public ICommand CloudBrowserCommand
        {
            get { return Host?.CloudBrowserCommand; }
        }

        /// <summary>Copies what the list shows of this entry into the entry that replaces it.</summary>
        public void CopyInto(CommonTresorViewModel other)
        {
            other.Name = Name;
            other.IconType = IconType;
            other.Overlay = Overlay;
            other.InSpecialState = InSpecialState;
            other.StateString = StateString;
            other.Owner = Owner;
            other.SizeInBytes = SizeInBytes;
            other.ElevatedStateSecurity = ElevatedStateSecurity;
            other.ShouldRefreshMembers = ShouldRefreshMembers;
            other.Dispatcher = Dispatcher;
        }

        public virtual SelectedContentType GetContentType()
        {
            return SelectedContentType.Tresor;
        }

        public virtual void Dispose()
        {
        }
    }
}
