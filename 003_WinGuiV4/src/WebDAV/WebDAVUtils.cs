/*
 * Sets up the local WebDAV drive from an elevated copy of the application and wraps service
 * control for that setup. RunAdminTools starts the entry executable again with a marker argument
 * and, where supported, the runas verb, then blocks until that process exits and reports success
 * by its exit code. In the child, the admin-argument handler finds the marker, maps the drive host
 * to loopback in the hosts file, raises two WebClient-related registry limits, optionally sets the
 * network-folder thumbnail policy, (re)starts the WebClient service, and exits with 0 only if
 * every step succeeded. ServiceHelper combines ServiceController and NativeServiceManager and
 * turns one Windows error into ServiceNotExistsException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Microsoft.Win32;
using WinGuiV4.Utilities;

namespace WinGuiV4.WebDAV
{

    public static partial class WebDavAdminUtils
    {
        /// <summary>
        /// Exact line that must appear in the hosts file; both the rewrite below and
        /// IsDriveInHostFile compare against it literally.
        /// </summary>
        private const string DriveHostsLine = "127.0.0.1 drive.zenlavo.com";

        private static void CoreLog(string mess, LogSeverity sev)
        {
            App.Current.Global.Log(true, mess, WinguiErrorCodes.WebDavError, sev, null);
        }

        private static string HostsFileFn => Environment.SystemDirectory + @"\drivers\etc\hosts";

        public static void HandleZenlavoDriveAdminArgument(Action<object> exceptionLogger)
        {
            var args0 = Environment.GetCommandLineArgs().FirstOrDefault(x => x.StartsWith("/zenlavodriveadmin", StringComparison.OrdinalIgnoreCase));
            if (args0 == null)
                return;
            // Parses the marker argument as '|'-separated key=value pairs after the first segment,
            // splitting each pair only on its first '='; the first of duplicate identical keys
            // wins, a key without '=' maps to null, and lookups ignore case. E.g.
            // '|thumbs=true|thumbs=false' after the marker yields thumbs -> "true".
            var args = args0.Split('|').Skip(1).Select(x => x.Split(new[] { '=' }, 2)).GroupBy(x => x[0]).ToDictionary(x => x.Key, x => x.First().Skip(1).FirstOrDefault(), StringComparer.OrdinalIgnoreCase);

            bool success = true;
            // Runs one step and turns any exception into a logged message and a failing exit code,
            // so the remaining steps still run.
            Action<string, Action> execute = (name, action) =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    success = false;
                    exceptionLogger("Exception while setting up Zenlavo Drive in administrator mode (action = " + name + "): " + e);
                }
            };
            // Reads the current value, asks needsUpdate whether to overwrite it with newVal,
            // writes only then, and returns whether a change was decided; the caller uses the
            // result to decide on a service restart.
            Func<string, string, object, Func<object, object, bool>, bool> setRegValueIfNeeded = (keyName, valueName, newVal, needsUpdate) =>
            {
                bool changed = false;

                execute($"modifying {valueName}", () =>
                {
                    var curVal = Registry.GetValue(keyName, valueName, null);
                    changed = needsUpdate(curVal, newVal);
                    if (changed)
                    {
                        exceptionLogger($"[INFO] Changing registry value '{keyName}\\{valueName}' from '{curVal}' to '{newVal}'");
                        Registry.SetValue(keyName, valueName, newVal);
                    }
                });

                return changed;
            };

            // 1) change hosts file
            execute("modifying hosts file", () =>
            {
                var lines = File.ReadAllLines(HostsFileFn);
                for (int i = 0; i < lines.Length; i++)
                {
                    // Any active, uncommented line naming the drive host other than the loopback
                    // line gains a leading '#', so only the loopback mapping stays in effect.
                    if (lines[i].Contains(" drive.zenlavo.com") && !lines[i].StartsWith("#") && lines[i] != DriveHostsLine)
                        lines[i] = "#" + lines[i];
                }

                // Appends the loopback line only if no line starts with it, so running the tool
                // repeatedly does not duplicate it.
                if (!lines.Any(x => x.StartsWith(DriveHostsLine)))
                    lines = lines.Concat(new[] { DriveHostsLine }).ToArray();

                File.WriteAllLines(HostsFileFn, lines);
            });

            // Set when either WebClient or MRxDAV registry limit below is raised; each limit is
            // only ever increased, and the (uint)(int) casts compare the stored DWORD as unsigned,
            // e.g. a stored 50000000 is below 1000000000 and gets replaced, while a larger stored
            // value is kept.
            bool restart = false;

            // 2) files up to 4 GB: https://stackoverflow.com/questions/15005950/cannot-read-files-over-100-mb-with-system-web-httpwebrequest-implementation-and,
            // https://social.technet.microsoft.com/Forums/en-US/f438dab7-fd2c-40ab-ae9d-c5856e18cb9d
            restart |= setRegValueIfNeeded(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\WebClient\Parameters", "FileSizeLimitInBytes", 1000_000_000, (old, newV) => old == null || (uint)(int)old < (uint)(int)newV);

            // 3) for large files, http://sourceforge.net/p/davlibrary/wiki/WebDAVTrafficLimits/#server-side-traffic-limits
            restart |= setRegValueIfNeeded(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\MRxDAV\Parameters", "FsCtlRequestTimeoutInSec", 7200, (old, newV) => old == null || (uint)(int)old < (uint)(int)newV);

            // 4) change Windows Explorer thumbnail generation setting
            var thumbSet = args.GetValueOrDefault("thumbs", null);
            // A 'true' value writes 0 and any other value writes 1 to the thumbnail-disabling
            // policy; it is written whenever it differs and never forces a WebClient restart.
            if (thumbSet != null)
                setRegValueIfNeeded(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\Explorer", "DisableThumbnailsOnNetworkFolders", (thumbSet == "true" ? 0 : 1), (x, y) => !Equals(x, y));

            execute("(re)starting WebClient if needed", () =>
            {
                var serviceName = "WebClient";
                var isRunning = ServiceHelper.IsRunning(serviceName);
                // The service is started when stopped, and restarted when a registry limit changed
                // so the new values take effect.
                if (!isRunning || restart)
                {
                    exceptionLogger($"[INFO] {(isRunning ? "Res" : "S")}tarting WebClient service...");
                    try
                    {
                        // A disabled service cannot be started, so the start mode is switched to
                        // Manual first; a failure here is only logged and the restart is still
                        // attempted.
                        if (ServiceHelper.GetStartMode(serviceName) == ServiceStartMode.Disabled)
                        {
                            exceptionLogger($"[INFO] WebClient service was disabled, trying to set to Manual start mode...");
                            ServiceHelper.ChangeStartMode(serviceName, ServiceStartMode.Manual);
                        }
                    }
                    catch (Exception e)
                    {
                        exceptionLogger($"[ERROR] {e}");
                    }
                    ServiceHelper.Restart(serviceName);
                    exceptionLogger("[INFO] Done.");
                }
            });

            // The launching process reads this exit code as success or failure; the call ends the
            // process, so it never returns.
            Environment.Exit(success ? 0 : 1);
        }

        /// <summary>
        /// Needs an exact whole-line match, so a line with extra spaces or a trailing comment does
        /// not count.
        /// </summary>
        public static bool IsDriveInHostFile()
        {
            return File.Exists(HostsFileFn) &&
               File.ReadAllLines(HostsFileFn).Contains(DriveHostsLine);
        }

        public static bool RunAdminTools(bool? enableThumbnails = null)
        {
            // E.g. enableThumbnails false gives the single argument of the marker followed by
            // '|thumbs=false'; null omits the thumbs pair, so the child leaves that policy alone.
            string[] args = { "/zenlavodriveadmin" + (enableThumbnails.HasValue ? "|thumbs=" + (enableThumbnails == true ? "true" : "false") : "") };
            Process p;
            try
            {
                var startInfo = new ProcessStartInfo(Assembly.GetEntryAssembly().Location, string.Join(" ", args));
                // Elevation through runas is only requested on version 6 and later; on older
                // systems the child runs with the caller's rights.
                if (Environment.OSVersion.Version.Major >= 6) // winnt 6.0 - windows vista
                    startInfo.Verb = "runas"; // request administrator rights
                p = Process.Start(startInfo);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // handle "user cancelled rights request" exception
                if (e.NativeErrorCode != 1223) // ERROR_CANCELLED
                    CoreLog(CommonUtils.Win32ExceptionToString(e), LogSeverity.Error);
                // A cancelled elevation prompt returns false without logging; other Win32 errors
                // are logged first.
                return false;
            }
            catch (Exception e)
            {
                CoreLog("AdminTools exception: " + e, LogSeverity.Error);
                return false;
            }
            if (p == null)
                return false;
            // Blocks the caller until the elevated process exits; success means exit code 0.
            p.WaitForExit();
            return p.ExitCode == 0;
        }
    }

    public static class ServiceHelper
    {
        /// <summary>
        /// Runs the action through the void overload and hands back its result via the captured
        /// local, so both overloads share one exception mapping.
        /// </summary>
        private static T ExcWrap<T>(string serviceName, Func<T> action)
        {
            T result = default(T);
            ExcWrap(serviceName, () => result = action());
            return result;
        }

        /// <summary>
        /// Only exceptions whose inner exception is a Win32Exception with native code 1060 become
        /// ServiceNotExistsException; every other exception propagates unchanged.
        /// </summary>
        private static void ExcWrap(string serviceName, Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            when ((ex.InnerException as System.ComponentModel.Win32Exception)?.NativeErrorCode == 1060)
            {
                throw new ServiceNotExistsException(serviceName);
            }
        }

        /// <summary>
        /// Probes by querying the status; only the mapped missing-service exception gives false,
        /// and other failures propagate.
        /// </summary>
        public static bool Exists(string serviceName)
        {
            try
            {
                IsRunning(serviceName);
                return true;
            }
            catch (ServiceNotExistsException)
            {
                return false;
            }
        }

        public static bool IsRunning(string serviceName)
        {
            return ExcWrap(serviceName, () =>
            {
                using (var sc = new ServiceController(serviceName))
                {
                    return sc.Status == ServiceControllerStatus.Running;
                }
            });
        }

        /// <summary>
        /// The timeout applies separately to stopping and to starting, so with the default the call
        /// can wait about 10 seconds; WaitForStatus throws if a state is not reached in time.
        /// </summary>
        public static void Restart(string serviceName, int timeoutMilliseconds = 5000)
        {
            ExcWrap(serviceName, () =>
            {
                var timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);
                using (var service = new ServiceController(serviceName))
                {
                    if (service.Status != ServiceControllerStatus.Stopped)
                    {
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                    }
                    service.Start();
                    service.WaitForStatus(ServiceControllerStatus.Running, timeout);
                }
            });
        }

        /// <summary>
        /// Opens and disposes a NativeServiceManager on each call, so every query opens fresh
        /// handles and needs the rights its constructor requests.
        /// </summary>
        public static ServiceStartMode GetStartMode(string serviceName)
        {
            return ExcWrap(serviceName, () =>
            {
                using (var sm = new NativeServiceManager(serviceName))
                    return sm.GetStartMode();
            });
        }

        public static void ChangeStartMode(string serviceName, ServiceStartMode mode)
        {
            ExcWrap(serviceName, () =>
            {
                using (var sm = new NativeServiceManager(serviceName))
                    sm.ChangeStartMode(mode);
            });
        }
    }
}
