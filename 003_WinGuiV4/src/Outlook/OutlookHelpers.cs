/*
 * Detects, repairs, removes and installs a per-user Outlook add-in. Detection reads the add-in DLL
 * under the local application data folder and the Outlook Addins registry keys. The add-in's
 * version comes from the DLL's file version and is compared with the minimum and latest versions
 * in Consts. CheckAndUpdatePlugin is the main entry: it logs the installed Office editions,
 * repairs LoadBehavior and the disabled-items list, uninstalls old builds through msiexec using
 * the product codes in versionAndGuid, and then unpacks, verifies and silently runs the embedded
 * installer. All state lives in the registry, the file system and the static tables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using WinGuiV4.DRM.Entities;
using WinGuiV4.DRM.Helpers;
using WinGuiV4.GuiModel;
using WinGuiV4.Properties;
using WinGuiV4.ServiceInterfaces;
using WinGuiV4.Updater;
using WinGuiV4.Utilities;
using DotNetApiInterface.Enums;
using Microsoft.Win32;

namespace WinGuiV4.Outlook
{
    public static class OutlookHelpers
    {
		/// <summary>
		/// Result of GetOutlookAddinVersionState; its ToString text is what
		/// GetOutlookAddinVersionMessage hands out.
		/// </summary>
		internal enum OutlookVersionStates
		{
			UpToDate = 0,
			Deprecated = 1,
			Unsupported = 2,
			NotInstalled = 3
		}

		/// <summary>
		/// Maps the exact add-in file version string, as produced by Version.ToString on the parsed
		/// DLL version, to the MSI product code passed to msiexec /X. A version missing from this
		/// table can never be uninstalled by this class.
		/// </summary>
		private static Dictionary<string, string> versionAndGuid = new Dictionary<string, string> {
			{"0.1.6.6", "{BA49AB47-69CA-4540-B13E-79A83EEC3F59}"},
			{"0.1.7.7", "{03708CBE-D6D4-486E-B2C7-BC21DFC6496B}"},
			{"0.1.8.8", "{F0B9C75E-5A99-4805-966F-5690EE915D5D}"},
			{"0.1.9.9", "{F5D4DF37-4428-434A-84AC-F54FB28FCE12}"},
			{"0.1.10.10", "{8DE0087D-D0B8-463F-88FE-F6B73F50227D}"},
			{"0.1.11.11", "{821835C1-E2F7-43CE-A12F-C1EDE31D2B93}"},
			{"0.1.12.12", "{715C7D5A-1F5D-4F10-A485-C08EA00B336B}"},
			{"0.1.13.13", "{CC6E29D8-1F23-4066-84B8-8462DB6683CC}"},
			{"0.1.14.14", "{7E266B61-EA16-474C-9B38-3B960621D848}"},
			{"0.1.15.15", "{2573C020-B555-4424-8A92-BEBCA848238A}"},
			{"0.1.16.16", "{AB5FEA2D-A241-4ADF-BC62-DFA2D223D992}"},
			{"1.0.17.17", "{1486C891-34E9-493E-996E-589658C644DF}"},
			{"1.0.18.18", "{D6B6EA72-0500-477A-91F9-83204EB3AABC}"},
			{"1.0.19.19", "{9358DEE2-BCDA-4957-AA47-B69B86A3A027}"},
			{"1.0.20.20", "{915F34F5-F59D-467C-AC86-1D67B89069FA}"},
			{"1.0.21.21", "{D2D3D1C4-1C29-445E-8250-447CAB0A2851}"},
			{"1.0.22.22", "{F11D1995-D2EA-4304-81D2-0277F829B357}"},
			{"1.0.23.23", "{0C85BC53-EFEC-4016-AA50-DC30B2B6D482}"},
			{"1.0.24.24", "{B48CC63F-A0AF-4333-8812-09DDDB633E34}"},
			{"1.0.25.25", "{7A6151C5-670E-4A99-8B28-33E373749010}"},
			{"1.0.26.26", "{806E608C-3910-443F-A460-B040F025A13B}"},
			{"1.0.27.27", "{E2A25538-7DB9-40C3-A9F0-987A436C15EB}"},
		};

		/// <summary>
		/// The only LoadBehavior value treated as healthy; any other readable value is reported as
		/// disabled and rewritten to 3 by fixValuesIfNeeded.
		/// </summary>
		private static readonly int[] acceptedLoadBehaviorValues = new[] { 3 };

        /// <summary>
        /// Classifies the add-in state. It looks at two things: whether the DLL file exists, and
        /// whether either of two Addins key names exists under the current user.
        /// </summary>
        public static OutlookInstallationResult IsOutlookPluginInstalled()
        {
            try
            {
                // Missing DLL always means NotInstalled, whatever the registry holds.
                bool outlookPluginFilePresent = File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), 
                                                                         @"Zenlavo\Zenlavo for Outlook\ZenlavoOutlookAddIn.dll"));

                // Either key name counts as registered. Only the key read by getLoadBehavior is
                // checked for its LoadBehavior value.
                bool outlookPluginRegPresent = Registry.CurrentUser.OpenSubKey(
                                                        @"SOFTWARE\Microsoft\Office\Outlook\Addins\ZenlavoOutlookAddIn") != null ||
                                               Registry.CurrentUser.OpenSubKey(
                                                        @"SOFTWARE\Microsoft\Office\Outlook\Addins\Zenlavo") != null;
                
                // Try load behavior first
                if (outlookPluginFilePresent && outlookPluginRegPresent)
                {
                    // if fails to get you have to reenable it
                    int loadBehavior = getLoadBehavior();
                    // -1 means the value could not be read. The disabled checks are then skipped,
                    // and the result falls through to Installed.
                    if (loadBehavior != -1)
                    {
                        // Example: a LoadBehavior of 2 gives AdminDisabled, and 0 or 1 gives
                        // UserDisabled.
                        if (!acceptedLoadBehaviorValues.Contains(loadBehavior))
                        {
                            // admin plugin disabled
                            if(loadBehavior == 2)
                            {
                                return OutlookInstallationResult.AdminDisabled;
                            }

                            // all other cases are recoverable
                            return OutlookInstallationResult.UserDisabled;
                        }
                    }
                }

                // zenlavo installed only file
                if (outlookPluginFilePresent)
                {
                    // zenlavo installed and registered
                    if (outlookPluginRegPresent)
                        return OutlookInstallationResult.Installed;

                    // zenlavo dll present, but outlook registry is not there
                    return OutlookInstallationResult.InstalledButNotAdded;
                }

                // does not matter what the registries are, when DLL is gone, it needs reinstall
                return OutlookInstallationResult.NotInstalled;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as NotInstalled, so callers cannot tell a
                // detection failure from a real absence.
                App.Current.Global.Log(true, 
                                       "Failed to detect outlook addin install!", 
                                       e, 
                                       WinguiErrorCodes.OutlookAddinError,
                                       LogSeverity.Warning);
                return OutlookInstallationResult.NotInstalled;
            }
        }

        /// <summary>
        /// Returns the LoadBehavior DWORD, or -1 if the key is missing. It also returns -1 when the
        /// value is absent, because casting null throws, or when the value is not an int and the
        /// cast fails.
        /// </summary>
        private static int getLoadBehavior()
        {
            try
            {
                RegistryKey outlookZenlavoKey =
                    Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Office\Outlook\Addins\Zenlavo", false);
                if (outlookZenlavoKey != null)
                {
                    return (int)outlookZenlavoKey.GetValue("LoadBehavior");
                }
            }
            catch
            {
                // ignored
            }

            return -1;
        }

		/// <summary>
		/// Clears Outlook's Resiliency\DisabledItems list for Office versions 14.0 through 17.0.
		/// Outlook stores add-ins it has switched off there.
		/// </summary>
		private static void checkAndDeleteDisabledItems()
		{
			string disabledItemsPath = @"SOFTWARE\Microsoft\Office\{0}\Outlook\Resiliency\DisabledItems";
			string[] officeVersions = new[] {"14.0", "15.0", "16.0", "17.0"};
			foreach (string officeVersion in officeVersions)
			{
				// Each Office version has its own try block, so a missing or unwritable key for
				// one version does not stop the others.
				try
				{
					RegistryKey disabledItemsKey = Registry.CurrentUser.OpenSubKey(string.Format(disabledItemsPath, officeVersion), true);
					if (disabledItemsKey != null)
					{
						// Every value under DisabledItems is deleted, not just the one for this
						// add-in.
						foreach (string itemName in disabledItemsKey.GetValueNames())
						{
							disabledItemsKey.DeleteValue(itemName);
						}
					}
				}
				catch (Exception)
				{
					// ignored
				}
			}
		}

        /// <summary>
        /// Returns true only when the key exists and the write succeeded. A missing key or any
        /// exception gives false.
        /// </summary>
        private static bool setLoadBehavior(int newBehavior)
        {
            try
            {
                RegistryKey outlookZenlavoKey =
                    Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Office\Outlook\Addins\Zenlavo", true);
                if (outlookZenlavoKey != null)
                {
                    outlookZenlavoKey.SetValue("LoadBehavior", newBehavior);
                    return true;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        public static void PrepareOutlookInstall(bool called = false)
        {
        }

		/// <summary>
		/// Subkey name under the VSTO security inclusion list that CleanOutlookInstall removes.
		/// </summary>
		private const string securityInclusionGuid_obsolete = "35318be4-5e8e-4335-a4de-8d5e12707e6f";

		/// <summary>
		/// Deletes the VSTO security inclusion entry named by securityInclusionGuid_obsolete, if
		/// present. It does nothing when the Inclusion key itself is absent, and failures are only
		/// logged.
		/// </summary>
		public static void CleanOutlookInstall()
        {
            try
            {
                using (RegistryKey securityInclusion = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\VSTO\Security\Inclusion", true ))
                {
                    if (securityInclusion == null)
                        return;
                    if (securityInclusion.GetSubKeyNames().Any(x => x == securityInclusionGuid_obsolete))
                        securityInclusion.DeleteSubKeyTree(securityInclusionGuid_obsolete);
                }
            }
            catch (Exception e)
            {
                App.Current.Global.Log(true, "Failed to remove security inclusion guid! " + e.Message,
                    e, WinguiErrorCodes.OutlookAddinError, LogSeverity.Warning);
            }
        }

        internal static VersionInfo GetOutlookAddinVersionMessage()
        {
            return new VersionInfo {Info = GetOutlookAddinVersionState().ToString()};
        }

        /// <summary>
        /// The order of checks matters: below the minimum is Unsupported even though it is also
        /// below the latest. A version between the two is Deprecated, and only a version at or
        /// above the latest is UpToDate.
        /// </summary>
        internal static OutlookVersionStates GetOutlookAddinVersionState()
        {
            Version version = getOutlookVersion();
            if (version == null)
                return OutlookVersionStates.NotInstalled;

            if (version < Consts.MinimumOutlookVersion)
                return OutlookVersionStates.Unsupported;

            if (version < Consts.LatestOutlookVersion)
                return OutlookVersionStates.Deprecated;

            return OutlookVersionStates.UpToDate;
        }

        /// <summary>
        /// Any failure gives null, which callers treat as not installed. That covers a missing
        /// file, a null FileVersion, or text that Version.Parse rejects.
        /// </summary>
        private static Version getOutlookVersion()
        {
            try
            {
                return
                    Version.Parse(
                        FileVersionInfo.GetVersionInfo(Path.Combine(
                                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                @"Zenlavo\Zenlavo for Outlook\ZenlavoOutlookAddIn.dll"))
                            .FileVersion);
            }
            catch
            {
                // ignored
            }
            return null;
        }

        /// <summary>
        /// Uninstalls the outlook plugin
        /// </summary>
        /// <param name="onlyOldAdmin">Uninstall only the incompatible admin versions and the deprecated ones</param>
        /// <returns>the exit code of the uninstaller, 0 when nothing was uninstalled</returns>
        public static int UninstallOutlook(bool onlyOldAdmin)
        {
            // Several early returns give 0, so 0 can also mean that nothing was attempted.
            if (GetOutlookAddinVersionState() == OutlookVersionStates.NotInstalled)
                return 0;

            Version version = getOutlookVersion();
            // Only versions with a product code in versionAndGuid can be uninstalled.
            if (version == null || !versionAndGuid.ContainsKey(version.ToString()))
                return 0;

            // clean1516 may itself remove the installed build, so the version is read and checked
            // again afterwards.
            clean1516();
            if (GetOutlookAddinVersionState() == OutlookVersionStates.NotInstalled)
                return 0;

            version = getOutlookVersion();
            if (version == null || !versionAndGuid.ContainsKey(version.ToString()))
                return 0;
            if (onlyOldAdmin)
            {
                if (version.Build >= 18 || version.Revision >= 18)
                    return 0;
            }

            var guid = versionAndGuid[version.ToString()];
            // Runs msiexec quietly with the runas verb, which needs UseShellExecute. It then
            // blocks the calling thread until the uninstaller exits.
            var processStartInfo = new ProcessStartInfo
            {
                FileName = "msiexec.exe",
                UseShellExecute = true,
                CreateNoWindow = true,
                Arguments = @"/X " + guid + " /quiet",
                Verb = "runas",
            };
            var process = new Process { StartInfo = processStartInfo };
            process.Start();
            process.WaitForExit();
            var exitCode = process.ExitCode;
            // A non-zero exit code is logged and returned to the caller.
            if (exitCode != 0)
            {
                App.Current.Global.Log(true, "Failed to uninstall older outlook addin version " + version + " because of exit code " + exitCode + "!",
                    WinguiErrorCodes.OutlookAddinError, LogSeverity.Error);
            }
            return exitCode;
        }

        private static void clean1516()
        {
            for (int i = 15; i < 17; i++)
            {
                var processStartInfo = new ProcessStartInfo
                {
                    FileName = "msiexec.exe",
                    UseShellExecute = true,
                    CreateNoWindow = true,
                    Arguments = @"/q /X" + versionAndGuid.First(x => x.Key.Contains(i.ToString())).Value,
                    Verb = "runas",
                };
                var process = new Process { StartInfo = processStartInfo };
                process.Start();
                process.WaitForExit();
            }
        }

        /// <summary>
        /// forced makes the installer run even when the add-in is missing, as the comment below
        /// describes. Without it, only an installed add-in older than Consts.LatestOutlookVersion
        /// is updated.
        /// </summary>
        internal static void CheckAndUpdatePlugin(bool forced)
        {
            Version version = getOutlookVersion();
            // Collects the installed Office editions into one space-separated string and logs it
            // as a metric. Example: x86 2013 plus x64 2016 gives "Office2013X86 Office2016X64".
            // Failures here are swallowed so they cannot block the update.
            if (version != null) // addin installed.
            {
                try
                {
                    OfficeVersions office = OfficeHelper.GetOfficeVersions();
                    string officeInstalled = "";
                    if (office.Office2010X86)
                        officeInstalled += "Office2010X86 ";
                    if (office.Office2010X64)
                        officeInstalled += "Office2010X64 ";
                    if (office.Office2013X86)
                        officeInstalled += "Office2013X86 ";
                    if (office.Office2013X64)
                        officeInstalled += "Office2013X64 ";
                    if (office.Office2016X86)
                        officeInstalled += "Office2016X86 ";
                    if (office.Office2016X64)
                        officeInstalled += "Office2016X64";

                    UserSessionLogger.Instance.LogMetricAlways(SystemMetricsType.SystemMetrics_OfficeVersions,
                        officeInstalled, "", false);
                }
                catch
                {
                }
            }

            if (version != null)
            {
                // Repairs run whenever a DLL version was read, even when no update follows.
                fixValuesIfNeeded();
            }

            // need to update it if plugin needs a forced update 
            // ( does not have the current version, even if it would be just only missing some minor updates )
            // or if the plugin is older than the latest
            if (!forced && version == null || version >= Consts.LatestOutlookVersion)
                return;

            // if we update an old version spam uninstall macro
            if (version != null)
            {
                // The uninstall is marshalled to the UI thread with Dispatcher.Invoke. Invoke
                // blocks this thread until msiexec has finished, so the old build is gone before
                // installOrUpdate runs.
                if (version.Build < 17 || version.Revision < 17)
                {
                    App.Current.Dispatcher.Invoke(() => { UninstallOutlook(true); });
                }
            }

                // The flag passed here tells installOrUpdate whether an add-in was already
                // present. That decides if a failed install shows the new-version balloon.
                installOrUpdate(version != null);
        }

        /// <summary>
        /// Only acts when the add-in is both present and registered. A disabled state counts here,
        /// because those states are what get repaired.
        /// </summary>
        private static void fixValuesIfNeeded()
        {
            OutlookInstallationResult installState = IsOutlookPluginInstalled();
            // if no then no need to fix :D
            if (installState != OutlookInstallationResult.InstalledButNotAdded &&
                installState != OutlookInstallationResult.NotInstalled)
            {
                try
                {
                    // A readable LoadBehavior other than 3 is logged and reset to 3. An unreadable
                    // value (-1) is left alone.
                    int loadBehavior = getLoadBehavior();
                    if (loadBehavior != -1)
                    {
                        // load behavior does not contain correct values
                        if (!acceptedLoadBehaviorValues.Contains(loadBehavior))
					    {
                            App.Current.Global.Log(true, "LoadBehavior was incorrect value (" + loadBehavior +"). Setting to 3...",
						    WinguiErrorCodes.OutlookAddinError, LogSeverity.Warning);
						    // set it to the correct
						    setLoadBehavior(3);
					    }

                    }

                }
                catch
                {
                }


				try
				{
					// The disabled-items list is cleared on every repair pass, regardless of
					// LoadBehavior.
					checkAndDeleteDisabledItems();
				}
				catch
				{
				}

			}
        }

        /// <summary>
        /// Writes the embedded installer bytes to a file in the default directory, verifies the
        /// file, then runs it silently. isUpdate controls only whether a failure shows a balloon
        /// tip.
        /// </summary>
        private static void installOrUpdate(bool isUpdate)
        {
            byte[] outlookInstall = Properties.FileResources.ZenlavoForOutlookInstaller;
            string installerPath = CommonUtils.FixPath(ContextEnvironment.DefaultZenlavoDirectory) + "ZenlavoForOutlookInstaller.exe";
            // The old file is deleted first because FileMode.OpenOrCreate does not truncate.
            // Without the delete, a shorter installer would leave stale trailing bytes from a
            // previous one.
            if (File.Exists(installerPath))
                File.Delete(installerPath);
            try
            {
                using (FileStream fs = new FileStream(installerPath, FileMode.OpenOrCreate))
                {
                    fs.Write(outlookInstall, 0, outlookInstall.Length);
                }
                if (File.Exists(installerPath))
                {
                    UpdateVerificationResult result = UpdateVerificationResult.UnknownError;
                    // Verification is tried up to 10 times with a 3-second sleep after each failed
                    // attempt. A file that never verifies therefore costs about 30 seconds before
                    // the install is abandoned.
                    for (int i = 0; i < 10; i++ )
                    {
                        result = VersionChecker.VerifyUpdate(installerPath, false);
                        if (result == UpdateVerificationResult.NoError)
                            break;
						System.Threading.Thread.Sleep(3000);
					}

                    if (result != UpdateVerificationResult.NoError)
                    {
                        App.Current.Global.Log(true, "Failed to verify add-in: " + result + "!",
                            WinguiErrorCodes.OutlookAddinError, LogSeverity.Error);
                        return;
                    }
                    // The path is quoted so spaces survive. The arguments ask for a silent run
                    // with a quiet, no-UI MSI pass.
                    Process process = Process.Start("\"" + installerPath + "\"", "/s /v\"/quiet /qn\"");
                    if (process != null)
                    {
                        process.WaitForExit();
                        var exitCode = process.ExitCode;
                        if (exitCode != 0)
                        {
                            App.Current.Global.Log(true, "Failed to update outlook add-in, return value is " +
                                exitCode + "!", WinguiErrorCodes.OutlookAddinError, LogSeverity.Error);

                            
                            // After a failed update, a balloon tip is shown. When mainModel is
                            // available, clicking the tip is wired to InstallOutlookPlugin so the
                            // user can retry.
                            if (isUpdate) // that's actually an update and not a fresh install!
                            {
                                MainModel mainModel = System.Windows.Application.Current.Resources["mainModel"] as MainModel;
                                if (mainModel != null)
                                    NotifyIconManager.Instance.ShowBalloonTip(Resources.Outlook_NewVersionTooltipHeader,
                                        Resources.Outlook_NewVersionTooltipDescription, mainModel.InstallOutlookPlugin);
                                else
                                    NotifyIconManager.Instance.ShowBalloonTip(Resources.Outlook_NewVersionTooltipHeader, Resources.Outlook_NewVersionTooltipDescription);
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
                        App.Current.Global.Log(true, "Failed to start outlook update, process is null!",
                            WinguiErrorCodes.OutlookAddinError, LogSeverity.Error);
                    }
                }
                else
                {
                    // this should not happen, maybe if antivirus deletes it.
                    App.Current.Global.Log(true, "Failed to unpack outlook installer, file not found!",
                        WinguiErrorCodes.OutlookAddinError, LogSeverity.Warning);
                }
            }
            catch (Exception e)
            {
                // this should not happen at all, file can't be empty, or can't write it?
                try
                {
                    // Logging is wrapped in its own try block so a logging failure cannot escape
                    // this method.
                    App.Current.Global.Log(true, "Failed to unpack outlook installer!", e,
                        WinguiErrorCodes.OutlookAddinError, LogSeverity.Warning);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets a DWORD of 1 for the add-in in Outlook's Resiliency DoNotDisableAddinList for
        /// Office 14.0, 15.0 and 16.0. This keeps Outlook from switching the add-in off for loading
        /// slowly. Registry.SetValue creates the key if it is missing, and each version is logged
        /// and skipped on its own failure.
        /// </summary>
        internal static void AddLoadSlownessExclusion()
        {
            for (int i = 14; i < 17; i++ )
            {
                try
                {
                    Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Office\" + i + @".0\Outlook\Resiliency\DoNotDisableAddinList", @"ZenlavoOutlookAddIn", 1, RegistryValueKind.DWord);
                }
                catch (Exception e)
                {
                    App.Current.Global.Log(true, "Failed to add resiliency exception for outlook " + i + ".0!", e,
                        WinguiErrorCodes.OutlookAddinError, LogSeverity.Warning);
                }
            }
        }

        /// <summary>
        /// True when at least one process named "outlook" exists for this session's view of running
        /// processes.
        /// </summary>
        internal static bool IsOutlookRunning()
        {
            Process[] processes = Process.GetProcessesByName("outlook");
            if (processes.Length > 0)
                return true;
            return false;
        }
    }
}
