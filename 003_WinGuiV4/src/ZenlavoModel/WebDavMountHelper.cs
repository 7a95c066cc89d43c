/*
 * Maps a WebDAV server path to a Windows drive letter and removes that mapping, trying a list of
 * candidate letters in order. Mapped drives are found by asking the system for each drive's remote
 * name and keeping only those whose UNC path starts with a known host alias. Mounting, unmounting
 * and the retry after the admin tools run all go through that lookup, so an existing mapping to a
 * different path is replaced. The letter that worked is kept in DriveLetter and in the global
 * settings so later mounts try it first, and a per-letter Explorer icon is set and cleared in the
 * registry to match.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DotNetApiInterface.Enums;
using WebDavUtils = WinGuiV4.WebDAV.WebDavAdminUtils;

namespace WinGuiV4.ZenlavoModel
{
    public static class WebDavMountHelper
    {
        /// <summary>
        /// Retrieves information about the specified mapped resource.
        /// </summary>
        /// <param name="localName">A pointer to a constant null-terminated string that specifies the name of a local device that is redirected to a network resource.</param>
        /// <param name="remoteName">A pointer to a buffer that receives the string that specifies the name of the remote network resource to which the local device is connected. The length of the buffer should be MAX_PATH.</param>
        /// <param name="length">A pointer to a variable that, on input, specifies the size, in characters, of the lpRemoteName buffer. If the function succeeds, on output the variable pointed to by lpnLength contains the size, in characters, of the resource name.</param>
        /// <returns>If the function succeeds, the return value is NO_ERROR.</returns>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName, ref int length);

        /// <summary>
        /// Null until MountTheZenlavoDrive succeeds, and set nowhere else. While it is null,
        /// RemountZenlavoDrive does a full scan and UnmountTheZenlavoDrive finds no ":" key, so it
        /// only cancels the server path.
        /// </summary>
        public static string DriveLetter { get; private set; }
        
        private static string[] GetUsableDriveLetters()
        {
            // The last used letter comes first, then T to Z, with blanks and duplicates removed.
            // For example, a last letter of "V" gives V, T, U, W, X, Y, Z, and a blank one gives T
            // to Z.
            return new[] { App.Current.Global.GlobalSpecificData.LastDriveLetter, "T", "U", "V", "W", "X", "Y", "Z" }.Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToArray();
        }

        private static Dictionary<string, string> GetMountedTDrives(string[] aliases = null)
        {
            try
            {
                // The return code of WNetGetConnection is ignored. A drive that is not redirected
                // leaves the buffer empty and becomes null, and a drive whose lookup throws is
                // logged and also becomes null. Both are dropped by the Where below.
                var mountedDrives = DriveInfo.GetDrives().Select(x =>
                {
                    var localName = "<null>";

                    try
                    {
                        // DriveInfo names end in a backslash ("T:\"), which is trimmed so the keys
                        // look like "T:", the form MountNetworkDrive looks up.
                        localName = x.Name.TrimEnd('\\');

                        const int bufferSize = 256;
                        int length = bufferSize;
                        StringBuilder remoteNameBuffer = new StringBuilder(bufferSize);

                        WNetGetConnection(localName, remoteNameBuffer, ref length);
                        
                        var remoteName = remoteNameBuffer.ToString();

                        return string.IsNullOrEmpty(remoteName) ? null : new { localName, remoteName };
                    }
                    catch (Exception ex)
                    {
                        WebDavUtils.CoreLog(string.Format("Could not resolve drive {0}'s remote name", localName), LogSeverity.Error, ex);
                        return null;
                    }
                }).Where(x => x != null).ToArray();
                var tDriveAliases = aliases ?? new[] { "drive.zenlavo.com", "127.0.0.1", "localhost" };

                // Only remote names of the form \\alias@... are kept, so drives mapped to other
                // servers or plain shares are never returned and so never replaced by the mount
                // logic.
                return mountedDrives
                    .Where(x => tDriveAliases.Any(@alias => x.remoteName.StartsWith(@"\\" + @alias + "@")))
                    .ToDictionary(x => x.localName, x => x.remoteName);
            }
            catch (Exception ex)
            {
                WebDavUtils.CoreLog("Could get mounted drives", LogSeverity.Critical, ex);
                // Any failure in the whole lookup gives an empty dictionary. To callers this looks
                // the same as "nothing mounted".
                return new Dictionary<string, string>();
            }
        }

        private static bool MountNetworkDrive(string driveLetter, string location, bool letterShouldBeFree)
        {
            if (location == null) throw new ArgumentNullException("location");
            if (driveLetter == null) throw new ArgumentNullException("driveLetter");

            var localName = driveLetter + ":";

            Action<string, Exception> errorHandler = (str, e) =>
            {
                WebDavUtils.CoreLog("Could not mount drive " + localName + " to path '" + location + "', " + str, LogSeverity.Critical, e);
            };

            try
            {
                var mountedTDrives = GetMountedTDrives();

                // A letter already mapped to the same server but a different path is disconnected
                // first. A letter taken by an unrelated share is not in the dictionary and is left
                // for AddNetworkConnection to reject.
                if (mountedTDrives.ContainsKey(localName) &&
                    mountedTDrives[localName] != location)
                {
                    UnmountNetworkDrive(localName);
                }

                var result = WebDavUtils.AddNetworkConnection(localName, location);

                // ERROR_ALREADY_ASSIGNED still counts as success when a fresh lookup shows this
                // letter already points at this exact location.
                var success = (result == Win32ErrorCodes.ERROR_SUCCESS
                    || (result == Win32ErrorCodes.ERROR_ALREADY_ASSIGNED
                        && GetMountedTDrives().Any(x => x.Key == localName && x.Value == location)));

                if (!success)
                {
                    // When scanning for a free letter (letterShouldBeFree false), a
                    // remembered-device failure is expected and is not logged. Every other failure
                    // is logged.
                    if (result != Win32ErrorCodes.ERROR_DEVICE_ALREADY_REMEMBERED
                        || letterShouldBeFree)
                    {
                        errorHandler("error code: " + result, null);
                    }
                }

                return success;
            }
            catch (Exception ex)
            {
                errorHandler("exception", ex);
                return false;
            }
        }

        private static bool RemountZenlavoDrive()
        {
            // With a known letter, only that letter is retried, and every failure is logged.
            // Otherwise all candidate letters are scanned again.
            return DriveLetter != null ? MountNetworkDrive(DriveLetter, WebDavUiHandler.ServerNetworkPath, true) : MountTheZenlavoDrive();
        }

        private static bool UnmountNetworkDrive(string name, bool errorIfNotExists = false)
        {
            Action<string, Exception> errorHandler = (str, e) =>
            {
                WebDavUtils.CoreLog(string.Format("Could not unmount drive '{0}', {1}", name, str), LogSeverity.Critical, e);
            };

            try
            {
                var result = WinApi.WNetCancelConnection2(name, 1, true);

                // By default, "not connected" counts as success, so unmounting something already
                // gone returns true.
                if (!errorIfNotExists)
                {
                    if (result == Win32ErrorCodes.ERROR_NOT_CONNECTED)
                    {
                        result = Win32ErrorCodes.ERROR_SUCCESS;
                    }
                }

                if (result != Win32ErrorCodes.ERROR_SUCCESS)
                {
                    errorHandler("error code: " + result, null);
                }

                return result == Win32ErrorCodes.ERROR_SUCCESS;
            }
            catch (Exception ex)
            {
                errorHandler("exception", ex);
                return false;
            }
        }

        public static bool UnmountTheZenlavoDrive()
        {
            var success = true;
            
            // The drive letter is disconnected only if it is currently mapped to a known alias.
            // The server path itself is always cancelled afterwards, and the result is false if
            // either step failed.
            if (GetMountedTDrives().Keys.Contains(DriveLetter + ":"))
            {
                RemoveTDriveIcon(DriveLetter);
                success &= UnmountNetworkDrive(DriveLetter + ":");
            }
            
            success &= UnmountNetworkDrive(WebDavUiHandler.ServerNetworkPath);

            return success;
        }

        private static void RemoveTDriveIcon(string letter)
        {
            WebDavUtils.Try(() =>
            {
                var regKey = string.Format(@"HKEY_CURRENT_USER\SOFTWARE\Classes\Applications\Explorer.exe\Drives\{0}\DefaultIcon", letter);

                var itemValue = (Microsoft.Win32.Registry.GetValue(regKey, "", "") as string ?? "");
                // Only an icon that points at this application's icon file is cleared, so icons
                // that others set on the same letter are kept. The value is emptied, not deleted.
                if (itemValue.EndsWith(@"zenlavo.ico"))
                {
                    Microsoft.Win32.Registry.SetValue(regKey, "", "");
                }
            }, string.Format("Removing Zenlavo Drive icon: {0}", letter));
        }

        private static void RemoveTDriveIcons()
        {
            WebDavUtils.Try(() =>
            {
                foreach (var letter in GetUsableDriveLetters())
                {
                    RemoveTDriveIcon(letter);
                }
            }, "Removing Zenlavo Drive icon");
        }

        public static bool MountTheZenlavoDrive()
        {
            var letters = GetUsableDriveLetters();

            // Icons are cleared on every candidate letter before mounting, so an icon is left only
            // on the letter chosen below.
            RemoveTDriveIcons();

            foreach (var letter in letters)
            {
                if (MountNetworkDrive(letter, WebDavUiHandler.ServerNetworkPath, false))
                {
                    // Saving the letter as LastDriveLetter puts it first in GetUsableDriveLetters
                    // on the next mount.
                    DriveLetter = App.Current.Global.GlobalSpecificData.LastDriveLetter = letter;

                    WebDavUtils.Try(() => Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Classes\Applications\Explorer.exe\Drives\" + letter + @"\DefaultIcon", "", AppDomain.CurrentDomain.BaseDirectory + @"zenlavo.ico"), "Setting ZenlavoDrive icon");   
                    return true;
                }
            }

            // Reached only when every candidate letter failed. DriveLetter then keeps whatever
            // value it had before.
            return false;
        }

        public static bool RunAdminToolsAndRemount(bool? enableThumbnails = null)
        {
            // If the admin tools fail, no remount is tried.
            if (!WinGuiV4.WebDAV.WebDavAdminUtils.RunAdminTools(enableThumbnails))
            {
                return false;
            }

            var mounted = false;
            int i = 1;
            // Up to 9 mount attempts with growing waits of 500·i² ms (0.5 s, 2 s, 4.5 s … 32 s).
            // That is 8 sleeps and about 102 s in all before giving up.
            while (!(mounted = RemountZenlavoDrive()) && i < 9)
            {
                System.Threading.Thread.Sleep(500 * i * i);
                i++;
            }

            return mounted;
        }
    }

    /// <summary>
    /// Win32 error values that the mount and unmount code compares against.
    /// </summary>
    public static class Win32ErrorCodes
    {
        public const int ERROR_SUCCESS = 0;
        public const int ERROR_ALREADY_ASSIGNED = 85;
        public const int ERROR_DEVICE_ALREADY_REMEMBERED = 1202;
        public const int ERROR_NOT_CONNECTED = 2250;
    }
}
