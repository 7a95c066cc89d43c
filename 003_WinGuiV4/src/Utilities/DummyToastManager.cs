using System;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Implements IToastManager with no effect. Both overloads ignore every argument and never
    /// throw.
    /// </summary>
    public class DummyToastManager : IToastManager
    {
        /// <summary>
        /// Does nothing in place of showing a toast notification with the default duration and the given type
        /// </summary>
        public void ShowToastNotification(string toastMessage, MessageBoxIconTypes type = MessageBoxIconTypes.Success)
        {
        }

        /// <summary>
        /// Does nothing in place of showing a toast notification with the given type and duration
        /// </summary>
        public void ShowToastNotification(string toastMessage, MessageBoxIconTypes type, TimeSpan duration)
        {
        }
    }
}
