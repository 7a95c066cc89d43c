using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using DotNetApiInterface.Enums;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Paths, files, processes, the clipboard, dialogs and formatting that the whole GUI shares.
    /// The path helpers are extension methods too, so both <c>CommonUtils.FixPath(p)</c> and <c>p.FixPath()</c> are served.
    /// </summary>
    public static class CommonUtils
    {
        private static readonly char[] separators = { '\\', '/' };

        #region Paths

        /// <summary>Ends the path with a backslash (for appending a name).</summary>
        public static string FixPath(this string path)
        {
            if (path == null)
                return null;
            return path.EndsWith("\\") || path.EndsWith("/") ? path : path + "\\";
        }

        /// <summary>Removes the trailing separators; with <paramref name="toBackslashes"/> the forward slashes become backslashes first.</summary>
        public static string BackFixPath(this string path, bool toBackslashes = true)
        {
            if (path == null)
                return null;
            if (toBackslashes)
                path = path.Replace('/', '\\');
            return path.TrimEnd(separators);
        }

        /// <summary>Removes the leading separators (a relative path starts with its first name).</summary>
        public static string FrontFixPath(this string path)
        {
            if (path == null)
                return null;
            return path.TrimStart(separators);
        }

        /// <summary>Two paths name the same item: case, slash kind and leading/trailing separators don't count.</summary>
        public static bool RelPathEquals(this string path, string other)
        {
            if (path == null || other == null)
                return path == other;
            return string.Equals(normalize(path), normalize(other), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The path lies inside the host directory; with <paramref name="orSame"/> the host itself counts too.</summary>
        public static bool IsHostDir(string hostDir, string path, bool orSame = false)
        {
            if (string.IsNullOrEmpty(hostDir) || string.IsNullOrEmpty(path))
                return false;
            var host = normalize(hostDir);
            var inner = normalize(path);
            if (string.Equals(host, inner, StringComparison.OrdinalIgnoreCase))
                return orSame;
            return inner.StartsWith(host + "\\", StringComparison.OrdinalIgnoreCase);
        }

        private static string normalize(string path)
        {
            return path.Replace('/', '\\').Trim(separators);
        }

        public static bool IsNetworkPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            if (path.StartsWith(@"\\") || path.StartsWith("//"))
                return true;
            try
            {
                var root = Path.GetPathRoot(path);
                return !string.IsNullOrEmpty(root) && new DriveInfo(root).DriveType == DriveType.Network;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>The file name has an extension after a dot that is not its first character.</summary>
        public static bool HasExtension(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            name = Path.GetFileName(name.TrimEnd(separators));
            return name.IndexOf('.') > 0 && name.IndexOf('.') < name.Length - 1;
        }

        /// <summary>The extension after the last dot, without the dot; empty when there is none.</summary>
        public static string GetTrueExtension(string name)
        {
            if (!HasExtension(name))
                return "";
            name = Path.GetFileName(name.TrimEnd(separators));
            return name.Substring(name.LastIndexOf('.') + 1);
        }

        public static string RemoveIllegalCharsFromFilename(string name)
        {
            if (name == null)
                return null;
            var illegal = Path.GetInvalidFileNameChars();
            return new string(name.Where(c => !illegal.Contains(c)).ToArray());
        }

        /// <summary>Creates the directory of the file path when missing; returns the path.</summary>
        public static string CreatePathIfNeeded(string filePath)
        {
            var dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            return filePath;
        }

        public static long GetFolderSize(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                return 0;
            return new DirectoryInfo(path).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
        }

        /// <summary>Copies a directory tree; a failing item goes to <paramref name="onError"/> and the copy goes on. Existing files are overwritten only when asked.</summary>
        public static void CopyDirectory(string source, string target, Action<Exception> onError, bool overwrite)
        {
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
            {
                try
                {
                    File.Copy(file, Path.Combine(target, Path.GetFileName(file)), overwrite);
                }
                catch (Exception ex)
                {
                    onError?.Invoke(ex);
                }
            }
            foreach (var dir in Directory.GetDirectories(source))
            {
                try
                {
                    CopyDirectory(dir, Path.Combine(target, Path.GetFileName(dir)), onError, overwrite);
                }
                catch (Exception ex)
                {
                    onError?.Invoke(ex);
                }
            }
        }

        public static string DownloadsPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads"); }
        }

        /// <summary>The target of a .lnk file (Windows Script Host), null when it can't be read.</summary>
        public static string GetShortcutTargetFile(string shortcutPath)
        {
            try
            {
                var shellType = Type.GetTypeFromProgID("WScript.Shell");
                if (shellType == null)
                    return null;
                dynamic shell = Activator.CreateInstance(shellType);
                dynamic shortcut = shell.CreateShortcut(shortcutPath);
                return shortcut.TargetPath as string;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region Settings files

        public static void Serialize<T>(string path, T data)
        {
            CreatePathIfNeeded(path);
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                serializer.Serialize(stream, data);
        }

        /// <summary>Reads the XML file; a missing or unreadable file gives a new (default) object and success false.</summary>
        public static T Deserialize<T>(string path, out bool success) where T : new()
        {
            success = false;
            try
            {
                if (File.Exists(path) && new FileInfo(path).Length != 0)
                {
                    var serializer = new XmlSerializer(typeof(T));
                    using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        var data = (T)serializer.Deserialize(stream);
                        if (data != null)
                        {
                            success = true;
                            return data;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return new T();
        }

        public static T Deserialize<T>(string path) where T : new()
        {
            bool success;
            return Deserialize<T>(path, out success);
        }

        #endregion

        #region Processes, web and mail

        public static void ProcessStart(string fileOrUrl)
        {
            Process.Start(fileOrUrl);
        }

        /// <summary>Opens the path through the command shell (for files without a default program association).</summary>
        public static void ProcessStartCmd(string path)
        {
            Process.Start(new ProcessStartInfo("cmd.exe", "/c start \"\" \"" + path + "\"") { CreateNoWindow = true, UseShellExecute = false });
        }

        public static void NavigateToWebsite(string url)
        {
            try
            {
                ProcessStart(url);
            }
            catch (Exception ex)
            {
                App.Current.Global.Log(true, "Failed to open website " + url, ex, WinguiErrorCodes.LocalError, LogSeverity.Error);
            }
        }

        /// <summary>Opens the account portal's billing page (the URL comes from the core) and records where the user came from.</summary>
        public static void NavigateToUpgradeSite(GlobalObjects global, UpgradeMetricsType source)
        {
            UserSessionLogger.Instance.LogMetricAlways(source);
            string url;
            var err = global.ExecuteGetAccountPortalUrl(out url, AccountPortalSubpage.Billing);
            if (err.IsError || string.IsNullOrEmpty(url))
            {
                global.Log(true, "Failed to get the upgrade page address.", WinguiErrorCodes.LocalError, LogSeverity.Error, err);
                return;
            }
            NavigateToWebsite(url);
        }

        /// <summary>Opens Explorer at the item, selected (or, with <paramref name="orParentIfMissing"/>, at its folder when the item is gone).</summary>
        public static void OpenExplorerAndSelectFile(string path, bool orParentIfMissing = false)
        {
            if (orParentIfMissing && !File.Exists(path) && !Directory.Exists(path))
            {
                var parent = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(parent) && Directory.Exists(parent))
                    Process.Start("explorer.exe", "\"" + parent + "\"");
                return;
            }
            Process.Start("explorer.exe", "/select,\"" + path + "\"");
        }

        /// <summary>Opens the mail program with a new mail; when that fails and a fallback page is given, the page is opened.</summary>
        public static bool MailtoEmailAddress(string to, string subject, string body, bool toIsBcc, string fallbackUrl = null)
        {
            var mailto = "mailto:" + (toIsBcc ? "?bcc=" + Uri.EscapeDataString(to ?? "") + "&" : Uri.EscapeDataString(to ?? "") + "?")
                         + "subject=" + Uri.EscapeDataString(subject ?? "") + "&body=" + Uri.EscapeDataString(body ?? "");
            try
            {
                ProcessStart(mailto);
                return true;
            }
            catch (Exception)
            {
                if (!string.IsNullOrEmpty(fallbackUrl))
                    NavigateToWebsite(fallbackUrl);
                return false;
            }
        }

        public static bool SendLinkInEmail(string link, string name)
        {
            return MailtoEmailAddress("", name, link, false);
        }

        /// <summary>The copyable link to a place inside a tresor: its unique id, then the names of the folders and the item; null without id.</summary>
        public static string CreateTresorPathLinkPreRelease(string tresorUniqueId, string tresorName, string[] itemAndParents = null)
        {
            if (string.IsNullOrEmpty(tresorUniqueId))
                return null;
            var link = "zenlavo://tresor/" + Uri.EscapeDataString(tresorUniqueId);
            if (itemAndParents != null && itemAndParents.Length > 0)
                link += "/" + string.Join("/", itemAndParents.Select(Uri.EscapeDataString));
            return link;
        }

        /// <summary>The unique id in the path of a link that CreateTresorPathLinkPreRelease wrote ("/&lt;unique id&gt;/&lt;names&gt;"); relPath: the names joined by "/" ("" for the tresor itself).</summary>
        public static string ReadTresorPathLinkPreRelease(string linkPath, out string relPath)
        {
            var parts = linkPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            relPath = string.Join("/", parts.Skip(1));
            return parts.FirstOrDefault();
        }

        #endregion

        #region Clipboard, dialogs, images

        public static bool ClipboardSetText(string text)
        {
            try
            {
                Clipboard.SetText(text ?? "");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string ChooseFolderPath(string initialPath, Window owner = null, bool showNewFolderButton = true)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = initialPath, ShowNewFolderButton = showNewFolderButton })
            {
                var result = owner == null
                    ? dialog.ShowDialog()
                    : dialog.ShowDialog(new OwnerHandle(new System.Windows.Interop.WindowInteropHelper(owner).Handle));
                return result == System.Windows.Forms.DialogResult.OK ? dialog.SelectedPath : null;
            }
        }

        public static string[] ChooseFilePaths(string initialPath, Window owner = null)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { InitialDirectory = initialPath, Multiselect = true };
            bool? result = owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
            return result == true ? dialog.FileNames : new string[0];
        }

        private class OwnerHandle : System.Windows.Forms.IWin32Window
        {
            public OwnerHandle(IntPtr handle) { Handle = handle; }
            public IntPtr Handle { get; private set; }
        }

        /// <summary>A thumbnail from its encoded bytes, turned upright by its orientation.</summary>
        public static BitmapSource GetImageFromByteArray(byte[] image, ImageOrientation orientation, uint originalWidth, uint originalHeight)
        {
            if (image == null || image.Length == 0)
                return null;
            var bitmap = new BitmapImage();
            using (var stream = new MemoryStream(image))
            {
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = stream;
                bitmap.EndInit();
            }
            bitmap.Freeze();

            Transform transform = null;
            switch (orientation)
            {
                case ImageOrientation.HorizontalFlip: transform = new ScaleTransform(-1, 1); break;
                case ImageOrientation.Rotate180: transform = new RotateTransform(180); break;
                case ImageOrientation.VerticalFlip: transform = new ScaleTransform(1, -1); break;
                case ImageOrientation.Transpose: transform = new TransformGroup { Children = { new RotateTransform(90), new ScaleTransform(-1, 1) } }; break;
                case ImageOrientation.Rotate90: transform = new RotateTransform(90); break;
                case ImageOrientation.Transverse: transform = new TransformGroup { Children = { new RotateTransform(270), new ScaleTransform(-1, 1) } }; break;
                case ImageOrientation.Rotate270: transform = new RotateTransform(270); break;
            }
            if (transform == null)
                return bitmap;
            var turned = new TransformedBitmap(bitmap, transform);
            turned.Freeze();
            return turned;
        }

        #endregion

        #region Formatting, subscriptions, errors, retries

        /// <summary>Bytes in the given unit ("KB", "MB", "GB"), one decimal; with <paramref name="noDecimals"/> as a whole number.</summary>
        public static string FormatBytes(double bytes, string unit, bool noDecimals = false)
        {
            int power;
            switch ((unit ?? "").ToUpperInvariant())
            {
                case "KB": power = 1; break;
                case "MB": power = 2; break;
                case "GB": power = 3; break;
                case "TB": power = 4; break;
                default: power = 0; unit = "B"; break;
            }
            var value = bytes / Math.Pow(1024, power);
            return value.ToString(noDecimals ? "0" : "0.#", CultureInfo.CurrentCulture) + " " + unit;
        }

        public static double Percentage(double used, double maximum)
        {
            if (maximum <= 0)
                return 0;
            return Math.Min(100, used * 100 / maximum);
        }

        public static string GetPercentageTextFromBytes(double used, double maximum)
        {
            return Math.Round(Percentage(used, maximum)).ToString(CultureInfo.CurrentCulture) + "%";
        }

        /// <summary>The plan in the cloud info's subscription text: "business…" is Business, "pro…" is Pro, anything else Basic.</summary>
        public static SubscriptionType GetSubscriptionFromString(string subscriptionInfo)
        {
            var text = (subscriptionInfo ?? "").Trim().ToLowerInvariant();
            if (text.Contains("business"))
                return SubscriptionType.Business;
            if (text.Contains("pro"))
                return SubscriptionType.Pro;
            return SubscriptionType.Basic;
        }

        public static string Win32ExceptionToString(Win32Exception ex)
        {
            if (ex == null)
                return "";
            return "Win32 error " + ex.NativeErrorCode + " (0x" + ex.NativeErrorCode.ToString("X8") + "): " + ex.Message;
        }

        /// <summary>The exception with all inner exceptions, one per line.</summary>
        public static string ErrorsToString(Exception ex)
        {
            var text = "";
            for (var e = ex; e != null; e = e.InnerException)
                text += e.GetType().Name + ": " + e.Message + Environment.NewLine;
            return text;
        }

        /// <summary>Runs the action; on an exception waits and tries again, the wait doubling each time, at most <paramref name="tries"/> times (the last exception is thrown).</summary>
        public static void Backoff(Action action, int tries, int firstWaitMs)
        {
            int wait = firstWaitMs;
            for (int i = 1; ; i++)
            {
                try
                {
                    action();
                    return;
                }
                catch (Exception)
                {
                    if (i >= tries)
                        throw;
                }
                Thread.Sleep(wait);
                wait *= 2;
            }
        }

        /// <summary>The awaitable form of <see cref="Backoff"/>.</summary>
        public static async Task BackoffAsync(Func<Task> action, int tries, int firstWaitMs)
        {
            int wait = firstWaitMs;
            for (int i = 1; ; i++)
            {
                try
                {
                    await action();
                    return;
                }
                catch (Exception)
                {
                    if (i >= tries)
                        throw;
                }
                await Task.Delay(wait);
                wait *= 2;
            }
        }

        #endregion
    }
}
