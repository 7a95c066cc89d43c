using System;
using System.Windows.Input;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The NPS survey (NpsWindow): the rating 0-10 the user picks, the opinion text, and NpsModel's commands that send or cancel it.
    /// </summary>
    public class NpsViewModel : ViewModelBase
    {
        public NpsViewModel()
        {
            RateCommand = new DelegateCommand(param => SelectedRating = Convert.ToInt32(param));
        }

        /// <summary>Set by the view: closes the dialog.</summary>
        public Action<ModalDialogResult> Close { get; set; }

        public ICommand RateCommand { get; private set; }
        public ICommand CloseAfterRatedCommand { get; set; }
        public ICommand LaterCommand { get; set; }
        public ICommand SendFeedbackCommand { get; set; }
        public ICommand ExitOnFeedbackCommand { get; set; }
        public ICommand ExitOnRatingCommand { get; set; }

        private int _selectedRating = -1;
        /// <summary>The score the user picked (0-10); -1 while none is picked.</summary>
        public int SelectedRating
        {
            get { return _selectedRating; }
            set
            {
                if (_selectedRating == value) return;
                _selectedRating = value;
                NotifyPropertyChanged("SelectedRating");
                NotifyPropertyChanged("IsRated");
            }
        }

        /// <summary>A score is picked: the view shows the opinion page.</summary>
        public bool IsRated { get { return SelectedRating >= 0; } }

        private string _opinionText = "";
        public string OpinionText
        {
            get { return _opinionText; }
            set
            {
                if (string.Equals(_opinionText, value, StringComparison.Ordinal)) return;
                _opinionText = value;
                NotifyPropertyChanged("OpinionText");
            }
        }

        private bool _sendingResponse;
        public bool SendingResponse
        {
            get { return _sendingResponse; }
            set
            {
                if (_sendingResponse == value) return;
                _sendingResponse = value;
                NotifyPropertyChanged("SendingResponse");
            }
        }

        private bool _closingWindow;
        public bool ClosingWindow
        {
            get { return _closingWindow; }
            set
            {
                if (_closingWindow == value) return;
                _closingWindow = value;
                NotifyPropertyChanged("ClosingWindow");
            }
        }
    }
}
