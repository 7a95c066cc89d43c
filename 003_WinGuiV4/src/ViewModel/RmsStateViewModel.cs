using WinGuiV4.DRM;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The state of the DRM (RMS) set-up that RmsModel reports through RmsStateChanged: progress, success, failure.
    /// </summary>
    public class RmsStateViewModel : ViewModelBase
    {
        private bool _noOfficeDetected;
        public bool NoOfficeDetected
        {
            get { return _noOfficeDetected; }
            set
            {
                if (_noOfficeDetected == value) return;
                _noOfficeDetected = value;
                NotifyPropertyChanged("NoOfficeDetected");
            }
        }

        private int _percent;
        public int Percent
        {
            get { return _percent; }
            set
            {
                if (_percent == value) return;
                _percent = value;
                NotifyPropertyChanged("Percent");
            }
        }

        private bool _rmsInited;
        public bool RmsInited
        {
            get { return _rmsInited; }
            set
            {
                if (_rmsInited == value) return;
                _rmsInited = value;
                NotifyPropertyChanged("RmsInited");
            }
        }

        private bool _rmsFailed;
        public bool RmsFailed
        {
            get { return _rmsFailed; }
            set
            {
                if (_rmsFailed == value) return;
                _rmsFailed = value;
                NotifyPropertyChanged("RmsFailed");
            }
        }

        private bool _rmsFailedTemporarily;
        public bool RmsFailedTemporarily
        {
            get { return _rmsFailedTemporarily; }
            set
            {
                if (_rmsFailedTemporarily == value) return;
                _rmsFailedTemporarily = value;
                NotifyPropertyChanged("RmsFailedTemporarily");
            }
        }

        private DrmInitErrorCode _drmInitFailureCode;
        public DrmInitErrorCode DrmInitFailureCode
        {
            get { return _drmInitFailureCode; }
            set
            {
                if (_drmInitFailureCode == value) return;
                _drmInitFailureCode = value;
                NotifyPropertyChanged("DrmInitFailureCode");
            }
        }

        private bool _officeApplicationsAreOpen;
        public bool OfficeApplicationsAreOpen
        {
            get { return _officeApplicationsAreOpen; }
            set
            {
                if (_officeApplicationsAreOpen == value) return;
                _officeApplicationsAreOpen = value;
                NotifyPropertyChanged("OfficeApplicationsAreOpen");
            }
        }
    }
}
