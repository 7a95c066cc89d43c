/*
 * Detects, removes, installs and updates the Outlook add-in for the current user, and stops
 * Outlook from disabling it. The add-in's state comes from its DLL under local application data:
 * getOutlookVersion reads the DLL's file version, and GetOutlookAddinVersionState grades that
 * version against the minimum and latest versions in Consts. UninstallOutlook looks up the version
 * in versionAndGuid to get an installer product code and passes that code to an elevated msiexec.
 * CheckAndUpdatePlugin ties these together: it reports the installed Office versions, removes old
 * add-ins, then writes out, verifies and runs the embedded installer, and on success adds the
 * resiliency exclusion. Most failures are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinGuiV4.Utilities;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Windows;
using System.Threading;
using DotNetApiInterface.Enums;
using WinGuiV4.Updater;

namespace WinGuiV4.ShellCommunicator
{
    public static class OutlookHelpers
    {
        private static Dictionary<string, string> versionAndGuid = new Dictionary<string, string>() {
            {"0.1.6.6","{BA49AB47-69CA-4540-B13E-79A83EEC3F59}"},
            {"0.1.7.7","{03708CBE-D6D4-486E-B2C7-BC21DFC6496B}"},
            {"0.1.8.8","{F0B9C75E-5A99-4805-966F-5690EE915D5D}"},
            {"0.1.9.9","{F5D4DF37-4428-434A-84AC-F54FB28FCE12}"},
            {"0.1.10.10","{8DE0087D-D0B8-463F-88FE-F6B73F50227D}"},
            {"0.1.11.11","{821835C1-E2F7-43CE-A12F-C1EDE31D2B93}"},
            {"0.1.12.12","{715C7D5A-1F5D-4F10-A485-C08EA00B336B}"},
            {"0.1.13.13","{CC6E29D8-1F23-4066-84B8-8462DB6683CC}"},
            {"0.1.14.14","{7E266B61-EA16-474C-9B38-3B960621D848}"},
            {"0.1.15.15","{2573C020-B555-4424-8A92-BEBCA848238A}"},
            {"0.1.16.16","{AB5FEA2D-A241-4ADF-BC62-DFA2D223D992}"},
            {"1.0.17.17","{1486C891-34E9-493E-996E-589658C644DF}"},
            {"1.0.18.18","{D6B6EA72-0500-477A-91F9-83204EB3AABC}"},
            {"1.0.19.19","{9358DEE2-BCDA-4957-AA47-B69B86A3A027}"},
            {"1.0.20.20","{915F34F5-F59D-467C-AC86-1D67B89069FA}"},
            {"1.0.21.21","{D2D3D1C4-1C29-445E-8250-447CAB0A2851}"}
        };

        #region Checking/uninstalling
        /// <summary>
        /// Name of the subkey under the VSTO security inclusion key that CleanOutlookInstall
        /// deletes.
        /// </summary>
        const string securityInclusionGuid_obsolete = "35318be4-5e8e-4335-a4de-8d5e12707e6f";

        public static bool IsOutlookPluginInstalled()
        {
            try
            {
                // Both checks must pass: the DLL must exist, and at least one of the two add-in
                // registry keys under the current user must exist.
                var dllExists = File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zenlavo\\Zenlavo for Outlook\\ZenlavoOutlookAddIn.dll"));
                var registryKeyExists = (Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Office\\Outlook\\Addins\\ZenlavoOutlookAddIn") != null || Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Office\\Outlook\\Addins\\Zenlavo") != null);
                return dllExists && registryKeyExists;
            }
            catch (Exception ex)
            {
                // A registry or file access error is logged as a warning, and the add-in is then
                // treated as not installed.
                App.Current.Global.Log(true, "Failed to detect outlook addin install!", ex, WinguiErrorCodes.OutlookAddinError, LogSeverity.Warning);
            }
            return false;
        }

        public static void PrepareOutlookInstall(bool called = false)
        {
        }

        public static void CleanOutlookInstall()
        {
            try
            {
                using (var securityInclusionCollection = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\VSTO\\Security\\Inclusion", true))
                {
                    if (securityInclusionCollection != null)
                    {
                        // If the subkey is missing, nothing is deleted, and a missing inclusion
                        // key (null) is skipped as well.
                        if (securityInclusionCollection.GetSubKeyNames().Any(x => x == securityInclusionGuid_obsolete))
                        {
                            securityInclusionCollection.DeleteSubKeyTree(securityInclusionGuid_obsolete);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                App.Current.Global.Log(true, "Failed to remove security inclusion guid! " + ex.Message, ex, WinguiErrorCodes.OutlookAddinError, LogSeverity.Warning);
            }
        }

        internal static WinGuiV4.ShellCommunicator.VersionInfo GetOutlookAddinVersionMessage()
        {
            WinGuiV4.ShellCommunicator.VersionInfo msg = new WinGuiV4.ShellCommunicator.VersionInfo();

            // The enum member's name becomes the message text, for example "Deprecated" or
            // "NotInstalled".
            msg.Info = GetOutlookAddinVersionState().ToString();

            return msg;
        }

        internal enum OutlookVersionStates
        {
            UpToDate,
            Deprecated,
            Unsupported,
            NotInstalled
        }

        internal static OutlookVersionStates GetOutlookAddinVersionState()
        {
            var version = getOutlookVersion();
            if (version == null)
                return OutlookVersionStates.NotInstalled;

            // Example: a version below the minimum returns Unsupported; a version at or above the
            // minimum but below the latest returns Deprecated; a version equal to or above the
            // latest returns UpToDate.
            if (version < Consts.MinimumOutlookVersion) return OutlookVersionStates.Unsupported;
            else if (version < Consts.LatestOutlookVersion) return OutlookVersionStates.Deprecated;
            else return OutlookVersionStates.UpToDate;
        }

        private static Version getOutlookVersion()
        {
            try
            {
                var versionStr = FileVersionInfo.GetVersionInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zenlavo\\Zenlavo for Outlook\\ZenlavoOutlookAddIn.dll")).FileVersion;
                // A missing DLL, a null FileVersion or an unparsable string all end in the catch
                // below, so callers only need to test for null.
                return Version.Parse(versionStr);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns 0 when there is nothing to do, and otherwise returns msiexec's exit code.
        /// </summary>
        public static int UninstallOutlook(bool onlyOldAdmin)
        {
            if (GetOutlookAddinVersionState() == OutlookVersionStates.NotInstalled) return 0;

            var version = getOutlookVersion();
            if (version == null || !versionAndGuid.ContainsKey(version.ToString()))
                return 0;

            // The entries for 15 and 16 are removed first, whatever version was found. The state
            // and version are then read again, because this step may itself have removed the
            // add-in.
            clean1516();

            if (GetOutlookAddinVersionState() == OutlookVersionStates.NotInstalled) return 0;

            version = getOutlookVersion();
            if (version == null || !versionAndGuid.ContainsKey(version.ToString()))
                return 0;

            if (onlyOldAdmin)
            {
                if (version.Build >= 18 || version.Revision >= 18)
                    return 0;
            }

            var guid = versionAndGuid[version.ToString()];
            

            // UNINSTALL
            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                FileName = "msiexec.exe" ,
                UseShellExecute = true,
                CreateNoWindow = true,
                Arguments = "/X " + guid + " /quiet",
                Verb = "runas"
            };
            // The "runas" verb needs UseShellExecute set to true, and it asks for elevation before
            // msiexec runs the quiet uninstall.
            Process process = new Process();
            process.StartInfo = startInfo;

            process.Start();
            // The call blocks until msiexec exits, so ExitCode is available on the next line.
            process.WaitForExit();

            int exitCode = process.ExitCode;

            if (exitCode != 0)
            {
                App.Current.Global.Log(severity: LogSeverity.Error, description: "Failed to uninstall older outlook addin version " + version + " because of exit code " + exitCode
                                        + "!", errorCode: WinguiErrorCodes.OutlookAddinError, error: null);
            }

            return exitCode;
        }

        private static void clean1516()
        {
            // UNINSTALL
            for (int i = 15; i < 17; i++)
            {
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = "msiexec.exe",
                    UseShellExecute = true,
                    CreateNoWindow = true,
                    Arguments = "/q /X" + versionAndGuid.First(x => x.Key.Contains(i.ToString())).Value,
                    Verb = "runas"
                };
                Process process = new Process();
                process.StartInfo = startInfo;

                process.Start();
                process.WaitForExit();
            }
        }

        #endregion

        #region Install & update
        internal static void CheckAndUpdatePlugin(bool forced)
        {
            Version dllVersion = getOutlookVersion();

            if(dllVersion!=null)
            {
                try
                {
                    // Office versions are reported as a metric only when an add-in DLL exists. The
                    // flags are joined with spaces, for example "Office2013X86 Office2016X64". Any
                    // error here is swallowed so that it cannot stop the update.
                    var results = WinGuiV4.DRM.Helpers.OfficeHelper.GetOfficeVersions();
                    var metriksValue = "";
                    if (results.Office2010X86)
                        metriksValue += "Office2010X86 ";
                    if (results.Office2010X64)
                        metriksValue += "Office2010X64 ";
                    if (results.Office2013X86)
                        metriksValue += "Office2013X86 ";
                    if (results.Office2013X64)
                        metriksValue += "Office2013X64 ";
                    if (results.Office2016X86)
                        metriksValue += "Office2016X86 ";
                    if (results.Office2016X64)
                        metriksValue += "Office2016X64";

                    UserSessionLogger.Instance.LogMetricAlways(SystemMetricsType.SystemMetrics_OfficeVersions, metriksValue, "", false);
                }
                catch { }
            }


            // update only if have an addin already
            // the latest version is higher than this one
            if (!forced && dllVersion == null || dllVersion >= Consts.LatestOutlookVersion)
                return;

            if(dllVersion!=null)
            {
                if (dllVersion.Build < 17 || dllVersion.Revision < 17)
                {
                        //remove the direct outlook addin installed by v4
                    App.Current.Dispatcher.Invoke(new Action(() => { UninstallOutlook(true); }));
                }
            }
            // A DLL that was present means this is an update, which decides whether a failed
            // install shows the balloon tip.
            installOrUpdate(dllVersion != null);
        }

        private static void installOrUpdate(bool isUpdate)
        {
            // store installer in the application folder
            var installerbytes = Properties.FileResources.ZenlavoForOutlookInstaller;
            // Any earlier copy is deleted first because FileMode.OpenOrCreate does not truncate.
            // Without the delete, a longer old file would keep its trailing bytes after the new
            // ones.
            var installerPath = CommonUtils.FixPath(ContextEnvironment.DefaultZenlavoDirectory) + "ZenlavoForOutlookInstaller.exe";
            if (File.Exists(installerPath))
            {
                File.Delete(installerPath);
            }
            try
            {
                using (FileStream stream = new FileStream(installerPath, FileMode.OpenOrCreate))
                {
                    stream.Write(installerbytes, 0, installerbytes.Length);
                }

                // start installer
                if (File.Exists(installerPath))
                {
                    UpdateVerificationResult verificationResult = UpdateVerificationResult.UnknownError;
                    // Verification is tried up to ten times with a 3 second pause after each
                    // failure, which adds up to about 30 seconds before giving up and logging.
                    for (int i = 0; i < 10; i++)
                    {
                        verificationResult = WinGuiV4.Updater.VersionChecker.VerifyUpdate(installerPath, false);
                        if (verificationResult == UpdateVerificationResult.NoError)
                            break;
                        Thread.Sleep(3000);
                    }
                    if (verificationResult != UpdateVerificationResult.NoError)
                    {
                        App.Current.Global.Log(severity: LogSeverity.Error, description: "Failed to verify add-in: " + verificationResult + "!",
                                                errorCode: WinguiErrorCodes.OutlookAddinError, error: null);
                        return;
                    }

                    // The outer switches ask the installer to run silently, and the text inside /v
                    // is passed on as quiet, no-UI options for the inner installer.
                    Process process = Process.Start("\"" + installerPath + "\"", "/s /v\"/quiet /qn\"");

                    if (process != null)
                    {
                        process.WaitForExit();
                        int retVal = process.ExitCode;

                        if (retVal != 0)
                        {
                            App.Current.Global.Log(severity: LogSeverity.Error, description: "Failed to update outlook add-in, return value is " + retVal+ "!",
                                                    errorCode: WinguiErrorCodes.OutlookAddinError, error: null);
                            // Only on an update is the user told through a tray balloon tip. When
                            // the main model resource is available, clicking the tip calls its
                            // InstallOutlookPlugin.
                            if (isUpdate)
                            {
                                var mainModel = System.Windows.Application.Current.Resources["mainModel"] as GuiModel.MainModel;
                                if (mainModel != null)
                                {
                                    NotifyIconManager.Instance.ShowBalloonTip(Properties.Resources.Outlook_NewVersionTooltipHeader, Properties.Resources.Outlook_NewVersionTooltipDescription, mainModel.InstallOutlookPlugin);
                                }
                                else
                                {
                                    NotifyIconManager.Instance.ShowBalloonTip(Properties.Resources.Outlook_NewVersionTooltipHeader, Properties.Resources.Outlook_NewVersionTooltipDescription);
                                }
                            }
                        }
                        else
                        {
                            // After a successful install, the add-in is added to Outlook's
                            // do-not-disable list.
                            AddLoadSlownessExclusion();
                        }
                    }
                    else
                    {
                        App.Current.Global.Log(severity: LogSeverity.Error, description: "Failed to start outlook update, process is null!",
                                                errorCode: WinguiErrorCodes.OutlookAddinError, error: null);
                    }


                }
                else
                {
                    App.Current.Global.Log(severity: LogSeverity.Warning, description: "Failed to unpack outlook installer, file not found!",
                                            errorCode: WinguiErrorCodes.OutlookAddinError, error: null);
                }
            }
            catch (Exception ex)
            {
                // Logging is wrapped as well, so a failure while logging cannot escape this
                // method.
                try
                {
                    App.Current.Global.Log(severity: LogSeverity.Warning, description: "Failed to unpack outlook installer!",
                                            errorCode: WinguiErrorCodes.OutlookAddinError, error: ex);
                }
                catch { }
            }
        }
        #endregion

        #region Outlook resiliency
        internal static void AddLoadSlownessExclusion()
        {
            // Writes to the resiliency key of Office 14.0, 15.0 and 16.0. A failure for one
            // version is logged, and the loop carries on with the next.
            for (int i = 14; i < 17; i++)
            {
                try
                {
                    // A DWORD value of 1 named after the add-in in DoNotDisableAddinList marks it
                    // as exempt from being disabled for slow loading. SetValue creates the key
                    // path if it does not exist.
                    Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\Microsoft\\Office\\" + i + ".0\\Outlook\\Resiliency\\DoNotDisableAddinList",
                                        "ZenlavoOutlookAddIn", 1, RegistryValueKind.DWord);
                }
                catch (Exception ex)
                {
                    App.Current.Global.Log(severity: LogSeverity.Warning, description: "Failed to add resiliency exception for outlook " + i + ".0!",
                                        errorCode: WinguiErrorCodes.OutlookAddinError, error: ex);
                }
            }
        }

        internal static bool IsOutlookRunning()
        {
            // Matches process names without the extension, so any running process named outlook
            // counts.
            if (Process.GetProcessesByName("outlook").Length > 0)
                return true;

            return false;
        }
        #endregion
    }
}
