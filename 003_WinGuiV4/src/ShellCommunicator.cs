/*
 * Exposes the running app to a shell extension and a protocol handler through a WCF contract.
 * GetCommandsForPath maps a path to context-menu entries, each a label mapped to a command key,
 * based on login state and on whether the path is a synced tresor root, inside one, or a file
 * under a synced tresor's local path. ExecuteCommandForPath receives one of those keys back,
 * resolves shortcuts again and queues the matching model action on the GUI thread after bringing
 * the main window forward. HandleProtocolMessage parses a URI and dispatches on its host. All
 * three fetch the shared MainModel from application resources and quietly give up when it is
 * absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DotNetApiInterface.Enums;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4
{
    [ServiceContract]
    public interface IShellCommunicator
    {
        [OperationContract]
        Dictionary<string, string> GetCommandsForPath(string path);

        /// <summary>
        /// One-way operations send no reply, so the caller does not wait for the command to run and
        /// cannot see its failures.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ExecuteCommandForPath(string path, string command);

        [OperationContract(IsOneWay = true)]
        void HandleProtocolMessage(string message);
    }

    public class ShellCommunicator : IShellCommunicator
    {
        /// <summary>
        /// Built on each read from the default directory, normalised by FixPath, with the
        /// backslash-prefixed image name appended.
        /// </summary>
        private string ZenlavoIconPath { get { return ContextEnvironment.DefaultZenlavoDirectory.FixPath() + @"\shell_ico.png"; } }

        //------------------------------------------------------------------------------------------------------------------------

        public Dictionary<string, string> GetCommandsForPath(string path)
        {
            // A null result means the caller gets no menu entries; the same value is used for
            // every case that offers nothing.
            if (path == null)
                return null;

            Console.WriteLine(DateTime.Now.ToShortTimeString() + ": " + path);

            // The model is looked up by resource key; if it is missing or of another type there is
            // nothing to ask, so no entries are offered.
            if (!(Application.Current.Resources["mainModel"] is MainModel))
                return null;

            var model = Application.Current.Resources["mainModel"] as MainModel;

            var retVal = new Dictionary<string, string>();

            // While logged out the only entry is "Open Zenlavo", whatever the path is.
            if (!model.LoggedIn)
            {
                retVal.Add("Open Zenlavo", "OPENZENLAVO");

                return retVal;
            }

            bool isDir;
            try
            {
                // Shortcuts are replaced by their target so the menu reflects the real file or
                // folder; a shortcut whose target is null or no longer exists gets no menu.
                if (Path.GetExtension(path).EndsWith("lnk"))
                {
                    var shortcutTarget = CommonUtils.GetShortcutTargetFile(path);

                    if (shortcutTarget == null || (!File.Exists(shortcutTarget) && !Directory.Exists(shortcutTarget)))
                        return null;

                    path = shortcutTarget;
                }
                // File.GetAttributes throws for a path that does not exist; that lands in the
                // catch below and yields null.
                isDir = (File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory;

                if (isDir)
                {
                    // Exact match against a tresor root: both sides go through BackFixPath so
                    // differing trailing separators still compare equal, and only tresors with
                    // sync on count.
                    if (model.SyncModel.TresorControllers.Any(
                        x => path.BackFixPath() == x.Value.LocalPath.BackFixPath() && model.IsSyncOn(x.Key)))
                    {
                        retVal.Add("Share this tresor", "SHARETRESOR");
                        retVal.Add("See activity", "SEEACTIVITY");

                        return retVal;
                    }
                    else if (model.SyncModel.TresorControllers.Any(
                        x => CommonUtils.IsHostDir(x.Value.LocalPath, path) && model.IsSyncOn(x.Key)))
                    {
                        retVal.Add("Share this tresor", "SHARETRESOR");
                        retVal.Add("See activity", "SEEACTIVITY");

                        return retVal;
                    }
                    else
                    {
                        // Any other folder, synced or not, is offered to become a new tresor.
                        retVal.Add("Create tresor", "ZENLAVO");

                        return retVal;
                    }
                }
                else
                {
                    // Files use a plain prefix test on the unnormalised local path, e.g.
                    // C:\T\a.txt matches a tresor at C:\T; only synced tresors count.
                    if (model.SyncModel.TresorControllers.Any(x => path.StartsWith(x.Value.LocalPath) && model.IsSyncOn(x.Key)))
                    {
                        retVal.Add("Get Encrypted link", "GETENCRYPTEDLINK");
                        retVal.Add("See versions", "SEEFILEACTIVITY");

                        return retVal;
                    }
                }

                // Files outside every synced tresor fall through to here and get no entries.
                return null;
            }
            catch (Exception ex)
            {
                // Any failure, including a vanished path or a shortcut that cannot be read, is
                // logged under ShellExtensionError and produces no menu.
                App.Current.Global.Log(true, "Unable to provide command for shell extension query!", ex, WinguiErrorCodes.ShellExtensionError);
                return null;
            }
        }

        //------------------------------------------------------------------------------------------------------------------------

        public void ExecuteCommandForPath(string path, string command)
        {
            // Execute this message from an other thread, independently.
            Task.Factory.StartNew(() =>
            {
                // Showing and activating the main window must happen on its dispatcher thread, so
                // this action is only ever handed to a dispatcher, never called directly here.
                Action activateWindow = () =>
                {
                    App.Current.MainWindow.ShowWindow();

                    App.Current.MainWindow.Activate();
                };

                // Matching is by lowercased substring, so any command containing "invalid" is
                // dropped before any path checks.
                if (command != null && command.ToLower().Contains("invalid"))
                    return;

                // Handled before the null-path check, so "showup" or "openzenlavo" brings the
                // window forward even without a path; this is where the logged-out "OPENZENLAVO"
                // entry ends up.
                if (command != null && (command.ToLower().Contains("showup") || command.ToLower().Contains("openzenlavo")))
                {
                    App.Current.Dispatcher.BeginInvoke(activateWindow);
                    return;
                }

                // Every remaining command needs both a path and a command key.
                if (path == null || command == null)
                    return;

                if (!(Application.Current.Resources["mainModel"] is MainModel))
                    return;

                var model = Application.Current.Resources["mainModel"] as MainModel;

                // Only the three folder commands resolve shortcuts, and only when the path is not
                // already a folder; a broken shortcut ends the request silently.
                switch (command)
                {
                    case "ZENLAVO":
                    case "SEEACTIVITY":
                    case "SHARETRESOR":
                        if (!Directory.Exists(path) && Path.GetExtension(path).EndsWith("lnk"))
                        {
                            var shortcutTarget = CommonUtils.GetShortcutTargetFile(path);

                            if (shortcutTarget == null || (!File.Exists(shortcutTarget) && !Directory.Exists(shortcutTarget)))
                                return;

                            path = shortcutTarget;
                        }
                        break;
                    default:
                        break;
                }

                // Each case checks that the path exists as the kind of entry its action needs,
                // since the path arrives from the caller and may have changed since the menu was
                // built.
                switch (command)
                {
                    case "ZENLAVO":
                        if (!Directory.Exists(path))
                            return;

                        // Runs at ApplicationIdle on the GUI thread; the window is activated both
                        // before and after the model call.
                        model.RunOnGui(() =>
                                            {
                                                activateWindow();
                                                model.CreateTresor(path.BackFixPath(), Path.GetFileName(path));
                                                activateWindow();
                                            }, DispatcherPriority.ApplicationIdle);

                        break;

                    case "SEEACTIVITY":
                        if (!Directory.Exists(path))
                            return;

                        model.RunOnGui(() =>
                                            {
                                                activateWindow();
                                                model.ShowActivitiesForPath(path.BackFixPath());
                                                activateWindow();
                                            }, DispatcherPriority.ApplicationIdle);

                        break;

                    case "SHARETRESOR":
                        if (!Directory.Exists(path))
                            return;

                        model.RunOnGui(() =>
                                            {
                                                activateWindow();
                                                model.ShowMembersForPath(path.BackFixPath());
                                                activateWindow();
                                            }, DispatcherPriority.ApplicationIdle);

                        break;

                    // The file is fed through the same DropFile command used for dropped files,
                    // with the window activated only beforehand.
                    case "GETENCRYPTEDLINK":
                        if (!File.Exists(path))
                            return;

                        model.RunOnGui(() =>
                        {
                            activateWindow();
                            model.MainWindowVM.DropFile.Execute(path);
                        }, DispatcherPriority.ApplicationIdle);

                        break;

                    case "OPENZENLAVO":
                        model.RunOnGui(activateWindow, DispatcherPriority.ApplicationIdle);

                        break;

                    case "SEEFILEACTIVITY":
                        if (!File.Exists(path))
                            return;

                        model.RunOnGui(() =>
                                            {
                                                activateWindow();
                                                // Unlike the folder cases, the file path is passed
                                                // without BackFixPath.
                                                model.ShowFileActivitiesForFilePath(path);
                                                activateWindow();
                                            }, DispatcherPriority.ApplicationIdle);

                        break;


                }
            });
        }

        //------------------------------------------------------------------------------------------------------------------------

        public void HandleProtocolMessage(string message)
        {
            // new Uri throws UriFormatException for malformed text and another exception for null;
            // both are logged as warnings and the message is dropped.
            Uri uri;
            try
            {
                uri = new Uri(message);
            }
            catch (UriFormatException uriEx)
            {
                App.Current.Global.Log(true, "Invalid uri via ProtocolHandler! Uri: " + message, uriEx, WinguiErrorCodes.ProtocolHandlerError, severity: LogSeverity.Warn);
                return;
            }
            catch (Exception ex)
            {
                App.Current.Global.Log(true, "Failed to create uri from message in Protocol Handler!" + message, ex, WinguiErrorCodes.ProtocolHandlerError, severity: LogSeverity.Warn);
                return;
            }

            // Dispatch happens inside AsyncExtension.CallALongRunningProcess; GUI work is again
            // routed through the model's RunOnGui.
            AsyncExtension.CallALongRunningProcess(() =>
                                                   {
                                                       Action activateWindow = () =>
                                                                               {
                                                                                   App.Current.MainWindow.ShowWindow();

                                                                                   App.Current.MainWindow.Activate();
                                                                               };

                                                       switch (uri.Host.ToLower())
                                                       {
                                                           case "openinvitation":
                                                           case "tresor":

                                                               // Built from PathAndQuery, so the query string is
                                                               // kept; only the invitation branch uses it.
                                                               var tresorUri = uri.PathAndQuery.FrontFixPath();
                                                               if (!(Application.Current.Resources["mainModel"] is MainModel))
                                                                   return;

                                                               var model = Application.Current.Resources["mainModel"] as MainModel;

                                                               // Nothing is queued while the model is stopping or
                                                               // stopped, or before its window view model and
                                                               // dispatcher exist.
                                                               if (model.MainWindowVM == null || model.MainWindowVM.Dispatcher == null || model.Stopped || model.Stopping)
                                                                   return;

                                                               model.RunOnGui(() =>
                                                               {
                                                                   activateWindow();
                                                                   string relPath;
                                                                   // Tresor links are decoded from AbsolutePath alone,
                                                                   // which yields the tresor link plus a relative path
                                                                   // through the out parameter; invitations use the
                                                                   // path-and-query form instead.
                                                                   if (uri.Host.ToLower() == "tresor")
                                                                       model.OpenTresorLink(CommonUtils.ReadTresorPathLinkPreRelease(uri.AbsolutePath, out relPath), relPath);
                                                                   else
                                                                       model.ShowMoreInvitationInfoForTresorUri(tresorUri);
                                                               }, DispatcherPriority.ApplicationIdle);
                                                               
                                                               break;
                                                           default:
                                                               // Unknown hosts are logged as errors and otherwise
                                                               // ignored.
                                                               App.Current.Global.Log(true, "Unrecognized Protocol Handler command:" + uri.Host, WinguiErrorCodes.ProtocolHandlerError, LogSeverity.Error);
                                                               break;
                                                       }
                                                   });
        }

        //------------------------------------------------------------------------------------------------------------------------
    }
}
