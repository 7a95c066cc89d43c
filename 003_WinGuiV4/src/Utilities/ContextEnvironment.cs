using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using WinGuiV4.Controls;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Where the program and its data live on this computer, and facts of the environment it runs in.
    /// </summary>
    public static partial class ContextEnvironment
    {
        private static readonly string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        /// <summary>The program's own folder (%LOCALAPPDATA%\Zenlavo\, beside "Zenlavo for Outlook"), with a trailing backslash.</summary>
        public static string DefaultZenlavoDirectory
        {
            get { return Path.Combine(localAppData, "Zenlavo") + "\\"; }
        }

        public static string LogsDirectory
        {
            get { return DefaultZenlavoDirectory + "Logs\\"; }
        }

        /// <summary>The GUI's own log file, for what can't go to the core's log.</summary>
        public static string MyLogs
        {
            get { return LogsDirectory + "Zenlavo.gui.log"; }
        }

        /// <summary>The folder that new tresors are synced into by default: %USERPROFILE%\Zenlavo\.</summary>
        public static string OriginalDefaultTresorPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Zenlavo") + "\\"; }
        }

        private static string defaultTresorPath;

        /// <summary>The folder new tresors are offered in: the parent of the last tresor the user synced elsewhere, at first the original one.</summary>
        public static string DefaultTresorPath
        {
            get { return defaultTresorPath ?? OriginalDefaultTresorPath; }
        }

        public static void UpdateDefaultTresorPathFromMountPath(string mountPath)
        {
            var parent = Path.GetDirectoryName(mountPath.BackFixPath());
            if (!string.IsNullOrEmpty(parent))
                defaultTresorPath = parent.FixPath();
        }

        /// <summary>The path is one of the user's own special folders (Desktop, Documents, Pictures, Music, Videos, Downloads) synced as a tresor.</summary>
        public static bool IsFavoriteTresor(string path)
        {
            var favorites = new[]
            {
                Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                Environment.GetFolderPath(Environment.SpecialFolder.MyPictures),
                Environment.GetFolderPath(Environment.SpecialFolder.MyMusic),
                Environment.GetFolderPath(Environment.SpecialFolder.MyVideos),
                CommonUtils.DownloadsPath,
            };
            return favorites.Any(f => !string.IsNullOrEmpty(f) && f.RelPathEquals(path));
        }

        public static SecureString GetPasswordFromPasswordBox(PasswordBox passwordBox)
        {
            return passwordBox?.SecurePassword ?? new SecureString();
        }

        public static SecureString GetPasswordFromPasswordBox(WatermarkPasswordBox passwordBox)
        {
            return GetPasswordFromPasswordBox(passwordBox?.ContentPasswordBox);
        }

        /// <summary>The screen scaling in percent (100 at 96 DPI).</summary>
        public static int GetDpiPercent()
        {
            using (var graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                return (int)Math.Round(graphics.DpiX * 100 / 96);
        }

        public static bool IsWindows10OrAbove()
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    var major = key?.GetValue("CurrentMajorVersionNumber");
                    if (major is int)
                        return (int)major >= 10;
                }
            }
            catch
            {
            }
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 10;
        }

        /// <summary>The default mail program of the user is Outlook (so mails can be prepared there).</summary>
        public static bool IsOutlookConfigured()
        {
            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Clients\Mail") ?? Registry.LocalMachine.OpenSubKey(@"Software\Clients\Mail"))
                    return (key?.GetValue(null) as string ?? "").IndexOf("Outlook", StringComparison.OrdinalIgnoreCase) >= 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>The tray icon shown while there is no connection (also while the program is closing). The flag is passed by the callers and selects nothing.</summary>
        public static Stream GetSystrayNoInternet(bool forTray)
        {
            return Application.GetResourceStream(new Uri("pack://application:,,,/Images/systray_nointernet.ico")).Stream;
        }

        /// <summary>The normal tray icon.</summary>
        public static Stream GetSystrayIcon()
        {
            return Application.GetResourceStream(new Uri("pack://application:,,,/Images/systray.ico")).Stream;
        }

        /// <summary>The full path of the first file of that name under the directory, null when there is none.</summary>
        public static string FindFile(string fileName, string directory)
        {
            if (!Directory.Exists(directory))
                return null;
            return Directory.EnumerateFiles(directory, fileName, SearchOption.AllDirectories).FirstOrDefault();
        }
    }
}
