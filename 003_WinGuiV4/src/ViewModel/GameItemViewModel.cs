/*
 * Holds one gamification item's texts, done state, share of the total, position and linked event
 * for binding. Each setter raises a change notification only when the value differs. IsSelfPopup
 * is derived from Event and IsSelfClickable, so both of those setters also notify it.
 */
using DotNetApiInterface.Enums;

namespace WinGuiV4.ViewModel
{
    public class GameItemViewModel : ViewModelBase
    {
        private string _name;
        private string _description;
        private bool _isDone;
        private bool _isSelfClickable;
        private string _percentOfTotal;
        private int _itemNumber;
        private GamificationEvent _event;
        private double _popupActualWidth;

        public string Name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value, System.StringComparison.Ordinal))
                    return;
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value, System.StringComparison.Ordinal))
                    return;
                _description = value;
                NotifyPropertyChanged("Description");
            }
        }

        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                if (_isDone == value)
                    return;
                _isDone = value;
                NotifyPropertyChanged("IsDone");
            }
        }

        /// <summary>
        /// True when the item has no linked event, or when it is marked self-clickable even though
        /// an event is set.
        /// </summary>
        public bool IsSelfPopup { get { return Event == GamificationEvent.Nothing || IsSelfClickable; } }

        public bool IsSelfClickable
        {
            get { return _isSelfClickable; }
            set
            {
                if (_isSelfClickable == value)
                    return;
                _isSelfClickable = value;
                // IsSelfPopup reads this value, so its bindings must be told to refresh as well.
                NotifyPropertyChanged("IsSelfPopup");
                NotifyPropertyChanged("IsSelfClickable");
            }
        }

        public string PercentOfTotal
        {
            get { return _percentOfTotal; }
            set
            {
                if (string.Equals(_percentOfTotal, value, System.StringComparison.Ordinal))
                    return;
                _percentOfTotal = value;
                NotifyPropertyChanged("PercentOfTotal");
            }
        }

        public int ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                if (_itemNumber == value)
                    return;
                _itemNumber = value;
                NotifyPropertyChanged("ItemNumber");
            }
        }

        public GamificationEvent Event
        {
            get { return _event; }
            set
            {
                if (_event == value)
                    return;
                _event = value;
                // Same reason as in IsSelfClickable: IsSelfPopup depends on Event.
                NotifyPropertyChanged("IsSelfPopup");
                NotifyPropertyChanged("Event");
            }
        }

        public double PopupActualWidth
        {
            get { return _popupActualWidth; }
            set
            {
                // Exact double comparison; any width change, however small, raises a notification.
                if (_popupActualWidth == value) return;
                _popupActualWidth = value;
                NotifyPropertyChanged("PopupActualWidth");
            }
        }
    }
}
