using System;
using Microsoft.Win32;

namespace WinGuiV4.Utilities
{
    /// <summary>The state Windows 8 and later keep for a program of the Run key (Task Manager's Startup tab).</summary>
    public static class StartupSettingsWindowsEight
    {
        public enum Modes
        {
            Enabled = 2,
            Disabled = 3,
        }
    }

    /// <summary>Sets the Task Manager startup state of a Run-key entry (Explorer\StartupApproved\Run of the current user).</summary>
    public static class StartupEnabledSettings
    {
        private const string StartupApprovedRunKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run";

        public static void QuickStartupSet(string name, StartupSettingsWindowsEight.Modes mode)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(StartupApprovedRunKey))
            {
                if (rk == null)
                    return;
                var value = new byte[12];
                value[0] = (byte)mode;
                if (mode == StartupSettingsWindowsEight.Modes.Disabled)
                    BitConverter.GetBytes(DateTime.UtcNow.ToFileTimeUtc()).CopyTo(value, 4);
                rk.SetValue(name, value, RegistryValueKind.Binary);
            }
        }
    }
}
