using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// One version of a file on the versions wall: who made it, when, and how.
    /// </summary>
    public class ActivityOccurenceViewModel : ViewModelBase
    {
        public ActivityOccurenceViewModel()
        {
        }

        public ActivityOccurenceViewModel(AFileActivity activity)
        {
            ModifierUserEmail = activity.ModifierUserEmail;
            Timestamp = activity.Timestamp;
            Action = activity.Action;
            Version = activity.Version;
            FilePath = activity.FilePath;
        }

        public string ModifierUserEmail { get; private set; }
        public DateTime Timestamp { get; private set; }
        public ActivityAction Action { get; private set; }
        public long Version { get; private set; }
        public string FilePath { get; private set; }
    }
}
