using System;
using System.Net.NetworkInformation;
using Microsoft.Win32;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// The state of this computer that the GUI heeds: a locked session (no balloon tips then) and a usable network.
    /// </summary>
    public class ComputerStatusChecker : IDisposable
    {
        public bool IsSessionLocked { get; private set; }

        public bool InternetAvailable
        {
            get { return NetworkInterface.GetIsNetworkAvailable(); }
        }

        public ComputerStatusChecker()
        {
            SystemEvents.SessionSwitch += onSessionSwitch;
        }

        private void onSessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (e.Reason == SessionSwitchReason.SessionLock)
                IsSessionLocked = true;
            else if (e.Reason == SessionSwitchReason.SessionUnlock)
                IsSessionLocked = false;
        }

        public void Dispose()
        {
            SystemEvents.SessionSwitch -= onSessionSwitch;
        }
    }
}
