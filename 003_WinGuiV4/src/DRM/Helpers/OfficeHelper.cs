using System;
using Microsoft.Win32;
using WinGuiV4.DRM.Entities;

namespace WinGuiV4.DRM.Helpers
{
    /// <summary>
    /// Finds the installed Office versions: Office 2010 (14.0), 2013 (15.0) and 2016 (16.0) register their install root
    /// under HKLM\SOFTWARE\Microsoft\Office\&lt;version&gt;\Common\InstallRoot, in the 32-bit or the 64-bit registry view.
    /// </summary>
    public static class OfficeHelper
    {
        public static OfficeVersions GetOfficeVersions()
        {
            return new OfficeVersions
            {
                Office2010X86 = isInstalled("14.0", RegistryView.Registry32),
                Office2010X64 = Environment.Is64BitOperatingSystem && isInstalled("14.0", RegistryView.Registry64),
                Office2013X86 = isInstalled("15.0", RegistryView.Registry32),
                Office2013X64 = Environment.Is64BitOperatingSystem && isInstalled("15.0", RegistryView.Registry64),
                Office2016X86 = isInstalled("16.0", RegistryView.Registry32),
                Office2016X64 = Environment.Is64BitOperatingSystem && isInstalled("16.0", RegistryView.Registry64),
            };
        }

        private static bool isInstalled(string version, RegistryView view)
        {
            try
            {
                using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                using (var key = hklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\" + version + @"\Common\InstallRoot"))
                {
                    return key != null && !string.IsNullOrEmpty(key.GetValue("Path") as string);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
