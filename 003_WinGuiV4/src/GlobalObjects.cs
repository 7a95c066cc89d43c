using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.DataStore;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4
{
    /// <summary>
    /// The machine-wide objects of the running program (App.Current.Global): the core workspace and its sentinels,
    /// the sign-in (auth handler), the machine-wide settings, the log, and the core calls that need no signed-in user.
    /// </summary>
    public partial class GlobalObjects : TaskGuard
    {
        private const string ClientVariant = "WinGuiV4";
        private const string GlobalDataFileName = "GlobalData.xml";

        private IRuntimeId authHandlerId;
        private readonly object logLock = new object();

        /// <summary>Held unmanaged objects are reported with their stack traces on a failed shutdown.</summary>
        public bool savingAllStackTraces;

        public IWorkspace Workspace { get; private set; }
        public IAuthHandlerTransactions AuthHandler { get; private set; }
        public IAuthHandlerModel AuthHandlerModel { get; set; }
        public IValidator Validator { get; private set; }
        public INetworkSentinelTransactions NetworkSentinel { get; private set; }
        public ACompleteVersionNumber Version { get; private set; }
        public CloudInfo CloudInfo { get; private set; }
        public GlobalData GlobalSpecificData { get; private set; }
        public SelectableLanguage SelectedZenlavoLanguage { get; set; }
        public ComputerStatusChecker ComputerStatusChecker { get; private set; }
        public Utilities.Timed.TaskScheduler Scheduler { get; private set; }

        /// <summary>
        /// Loads the machine-wide settings and starts the core: workspace, validator, network and version sentinels, and the auth handler
        /// (the one the core kept from the last run, else a new one).
        /// </summary>
        public GlobalObjects()
        {
            savingAllStackTraces = ZenlavoApiFactory.SaveStackTrace != StackTraceInterest.None;

            bool first;
            GlobalSpecificData = GlobalData.Create(ContextEnvironment.DefaultZenlavoDirectory + GlobalDataFileName, out first);
            SelectedZenlavoLanguage = LanguageOf(string.IsNullOrEmpty(GlobalSpecificData.LanguageCode) ? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName : GlobalSpecificData.LanguageCode);
            Properties.Resources.Culture = CultureInfo.GetCultureInfo(LanguageCodeOf(SelectedZenlavoLanguage));
            ComputerStatusChecker = new ComputerStatusChecker();
            Scheduler = new Utilities.Timed.TaskScheduler();

            var version = Assembly.GetExecutingAssembly().GetName().Version;
            var config = ZenlavoApiFactory.CreateDefaultWorkspaceConfig(ClientVariant, ZenlavoApiFactory.CreateBaseVersionNumber(version));
            Workspace = ZenlavoApiFactory.CreateWorkspace(config, ZenlavoApiFactory.CreateDefaultWorkspaceSettings());
            applySavedProxy();
            Validator = Workspace.GetValidator();
            NetworkSentinel = Workspace.GetNetworkSentinel();
            using (var versionSentinel = Workspace.GetVersionSentinel())
                Version = versionSentinel.StateRecordAction(sr => sr.Data.VersionNumber);

            // the remembered auth handler, else a new one
            authHandlerId = Workspace.GetAuthHandlerList().ReadLockAction(map => map.Items.Keys.FirstOrDefault());
            AuthHandler = authHandlerId != null ? Workspace.GetAuthHandler(authHandlerId) : Workspace.CreateAuthHandler(out authHandlerId);
        }

        /// <summary>The language of a two-letter code; English for a language the program has no texts of.</summary>
        internal static SelectableLanguage LanguageOf(string code)
        {
            switch (code)
            {
                case "de": return SelectableLanguage.German;
                case "hu": return SelectableLanguage.Hungarian;
                case "es": return SelectableLanguage.Spanish;
                case "fr": return SelectableLanguage.French;
                default: return SelectableLanguage.English;
            }
        }

        /// <summary>The auth handler holds a session the core restored (a remembered sign-in).</summary>
        public bool IsLoggedIn
        {
            get { return AuthHandler != null && AuthHandler.StateRecordAction(sr => sr.Data != null && sr.Data.IsLoggedIn); }
        }

        #region Log

        /// <summary>
        /// Writes a log line to the core's log system (to the local log file while there is no workspace);
        /// with <paramref name="to_notif_area_too"/> the line shows in the developer console as well.
        /// </summary>
        public void Log(bool to_notif_area_too, string err_description, WinguiErrorCodes errorCode, LogSeverity severity = LogSeverity.Error, IGarrimexError error = null)
        {
            var text = "[" + errorCode + "] " + err_description + (error != null && error.IsError ? " (core: " + error.ErrorString + ")" : "");
            lock (logLock)
            {
                try
                {
                    var logSystem = Workspace?.GetLogSystem();
                    if (logSystem != null)
                        logSystem.Log(severity, new WinZenlavoError(error != null && error.IsError ? error.ErrorCode : GarrimexErrorCode.NoError, text));
                    else
                        App.logExc(severity + " " + text);
                }
                catch (Exception)
                {
                    App.logExc(severity + " " + text);
                }
            }
            if (to_notif_area_too && DevConsole.Instance != null)
                DevConsole.Instance.WriteLine(severity + " " + text);
        }

        public void Log(bool to_notif_area_too, string err_description, Exception exception, WinguiErrorCodes errorCode, LogSeverity severity = LogSeverity.Error)
        {
            Log(to_notif_area_too, err_description + " " + exception, errorCode, severity, exception as IGarrimexError);
        }

        /// <summary>A log line of what the GUI did (not only failures).</summary>
        public void Log(string description, WinguiErrorCodes errorCode, LogSeverity severity = LogSeverity.Info, IGarrimexError error = null)
        {
            Log(false, description, errorCode, severity, error);
        }

        public void LogACoreError(IGarrimexError error)
        {
            if (error == null)
                return;
            Log(false, "Core error: " + error.ErrorString, WinguiErrorCodes.CoreError, LogSeverity.Error, error);
        }

        #endregion

        #region Core calls without a signed-in user

        /// <summary>Refreshes the account's cloud info (plan, limits, domain) as the mode asks; keeps and returns it (null when it can't be had).</summary>
        public CloudInfo ExecuteGetCloudInfo(CloudInfoRefreshMode refreshMode, string reason)
        {
            var info = Guard(() => AuthHandler.GetCloudInfo(GlobalCanRunProvider, refreshMode), e => (CloudInfo)null, e => (CloudInfo)null);
            if (info == null)
            {
                Log(false, "Cloud info refresh (" + reason + ") failed.", WinguiErrorCodes.CoreError, LogSeverity.Warning);
                return null;
            }
            CloudInfo = info;
            return info;
        }

        public IGarrimexError ExecuteLogout(LogoutMode mode = LogoutMode.Default)
        {
            return guardedCall(() => AuthHandler.Logout(GlobalCanRunProvider, mode));
        }

        public IGarrimexError ExecutePrepareRegister()
        {
            return guardedCall(() => AuthHandler.PrepareRegister(GlobalCanRunProvider));
        }

        public IGarrimexError ExecuteRegister(string email, SecureString password, string firstName, string lastName, SelectableLanguage language)
        {
            return guardedCall(() => AuthHandler.Register(GlobalCanRunProvider, email, password, firstName, lastName, LanguageCodeOf(language)));
        }

        /// <summary>The two-letter code of a language (the inverse of LanguageOf); English where none is chosen.</summary>
        internal static string LanguageCodeOf(SelectableLanguage language)
        {
            switch (language)
            {
                case SelectableLanguage.German: return "de";
                case SelectableLanguage.Hungarian: return "hu";
                case SelectableLanguage.Spanish: return "es";
                case SelectableLanguage.French: return "fr";
                default: return "en";
            }
        }

        public IGarrimexError ExecuteLoginWithPassword(string email, SecureString password)
        {
            return guardedCall(() => AuthHandler.LoginWithPassword(GlobalCanRunProvider, email, password));
        }

        public IGarrimexError ExecuteChangePassword(SecureString oldPassword, SecureString newPassword)
        {
            return guardedCall(() => AuthHandler.ChangePassword(GlobalCanRunProvider, oldPassword, newPassword));
        }

        public IGarrimexError ExecuteSelectTwoFactor(TwoFactorType type, SecureString id)
        {
            return guardedCall(() => AuthHandler.SelectTwoFactor(GlobalCanRunProvider, type, id));
        }

        public IGarrimexError ExecuteSendTwoFactorResponse(TwoFactorType type, SecureString code)
        {
            return guardedCall(() => AuthHandler.SendTwoFactorResponse(GlobalCanRunProvider, type, code));
        }

        public IGarrimexError ExecuteRenewTokensPoll()
        {
            return guardedCall(() => AuthHandler.RenewTokensPoll(GlobalCanRunProvider));
        }

        public IGarrimexError ExecuteGetAccountPortalUrl(out string url, AccountPortalSubpage subpage)
        {
            string result = null;
            var err = guardedCall(() => AuthHandler.GetAccountPortalUrl(GlobalCanRunProvider, subpage, out result));
            url = result;
            return err;
        }

        /// <summary>The languages the core offers: two-letter code and name.</summary>
        public IGarrimexError ExecuteGetAvailableLanguages(out IDictionary<string, string> languages)
        {
            IDictionary<string, string> result = null;
            var err = guardedCall(() =>
            {
                using (var progress = ZenlavoApiFactory.CreateProgressProvider())
                    return Workspace.GetAvailableLanguages(progress, false, out result);
            });
            languages = result;
            return err;
        }

        public IGarrimexError ExecuteSendLogsNow()
        {
            return guardedCall(() =>
            {
                using (var progress = ZenlavoApiFactory.CreateProgressProvider())
                    return Workspace.GetLogSystem().SendLogs(progress);
            });
        }

        /// <summary>Runs a core call under the guard; a thrown core error is returned, a managed failure or a stopped guard gives an unknown error.</summary>
        private IGarrimexError guardedCall(Func<IGarrimexError> call)
        {
            return Guard(call, e => e, e => WinZenlavoError.CreateUnknownError(e.Message)) ?? WinZenlavoError.CreateUnknownError("Not run: the program is stopping.");
        }

        #endregion

        #region Shutdown

        /// <summary>Stops the guarded core calls and releases what the workspace holds (the workspace itself goes with <see cref="NullWorkspace"/>).</summary>
        public void CleanGlobal()
        {
            BlockingStopTransactions((int)Consts.ShutdownTimeout.TotalMilliseconds);
            Scheduler.SafeDispose();
            ComputerStatusChecker.SafeDispose();
            Validator.SafeDispose();
            NetworkSentinel.SafeDispose();
            AuthHandler.SafeDispose();
            Validator = null;
            NetworkSentinel = null;
            AuthHandler = null;
        }

        public void NullWorkspace()
        {
            Workspace.SafeDispose();
            Workspace = null;
        }

        #endregion
    }
}
