/*
 * Shows a folder picker for one tresor, then moves or copies a set of files into the folder the
 * user picks. ShowAsync builds the model and opens the window in the host's modal dialog. It then
 * either loads the root tree or, when a target folder is given, goes straight to the operation
 * through CheckForWork. Tree nodes get their subfolders from loadItem: the root directly, other
 * nodes on expansion through ExpandItemCommand. Picking a folder runs selectPathAndExecute once as
 * background work, which copies or moves each source file, stops for user conflict choices and
 * closes the dialog. All GUI access goes through RunOnGui and RunOnGuiBlock on the view model's
 * Dispatcher, and both do nothing while that dispatcher is unset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.ViewModel;
using WinGuiV4.Utilities;
using WinGuiV4.Properties;
using System.IO;
using SmartFormat;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The base class supplies DoTaskAsync, used for tree loading and the file work, and
    /// DestroyAsync, which ShowAsync awaits once the dialog has closed.
    /// </summary>
    class MoveCopySelectModel : DestroyableTaskGuard
    {

        #region fields

        private string tresorName;
        private TresorModel tresor;
        private UserSpecificObjects CurrentUser;
        /// <summary>
        /// Created in the constructor for the caller's tresor, it serves every directory read and
        /// every file copy or move, and BeforeStopEverything starts its destruction.
        /// </summary>
        private CloudBrowserOperations cloudOperations;

        /// <summary>
        /// Each entry is split into a directory part and a file name before it is passed to
        /// CopyFile or MoveFile.
        /// </summary>
        private string[] sourceRelPaths;
        private MoveCopyOperation operation;
        /// <summary>
        /// The first selectPathAndExecute call sets this flag and nothing resets it. Any later
        /// selection, whether from the command or from an item callback, is ignored for the model's
        /// lifetime.
        /// </summary>
        private bool selected = false;
        #endregion

        #region properties

        /// <summary>
        /// Created in the constructor with its commands wired to this model. Its Dispatcher must be
        /// set, as ShowAsync does, before the GUI helpers run anything.
        /// </summary>
        public MoveCopySelectViewModel MoveCopySelectVM { get; set; }

        /// <summary>
        /// Stays true until LoadTheRootTree has published the root. While it is true,
        /// ExpandItemCommand ignores expansions.
        /// </summary>
        private bool initializing = true;

        #endregion

        #region initialization

        /// <summary>
        /// Only wires the view model and its commands and loads nothing itself. Callers then run
        /// LoadTheRootTree or CheckForWork, as ShowAsync does.
        /// </summary>
        public MoveCopySelectModel(UserSpecificObjects currentUser, TresorModel tresorCaller,string callerTresorName,string[] fileRelPaths,MoveCopyOperation oper,string targetFolder = null) : base(false)
        {
            CurrentUser = currentUser;

            operation = oper;
            sourceRelPaths = fileRelPaths;
            // Picks the stored "don't warn again" flag that matches the operation and passes it to
            // the view model.
            bool dontask = (oper == MoveCopyOperation.Move) ? CurrentUser.UserSpecificData.MoveWarningOkayed : CurrentUser.UserSpecificData.CopyWarningOkayed;

            // The callback only ever writes true into the stored flag, so a false value never
            // clears a choice saved earlier.
            MoveCopySelectVM = new MoveCopySelectViewModel(callerTresorName,fileRelPaths,dontask, (bool dontshow) => {
                if (dontshow)
                {
                    if (oper == MoveCopyOperation.Copy)
                    {
                        CurrentUser.UserSpecificData.CopyWarningOkayed = dontshow;
                    }
                    else if (oper == MoveCopyOperation.Move)
                    {
                        CurrentUser.UserSpecificData.MoveWarningOkayed = dontshow;
                    }
                }
            },oper,targetFolder) { Operation = operation };

            tresor = tresorCaller;
            tresorName = callerTresorName;
            cloudOperations = new CloudBrowserOperations(tresor,currentUser);

            // Expanding a non-root item loads its subfolders through DoTaskAsync. loadItem returns
            // at once unless the node is still in its loading state, so repeated expansions cause
            // no extra directory reads.
            MoveCopySelectVM.ExpandItemCommand = new DelegateCommand((arg) => {
                if(initializing)
                {
                    return;
                }
                if(!(arg is ClassicTreeItemViewModel))
                {
                    return;
                }
                
                ClassicTreeItemViewModel ctvm = arg as ClassicTreeItemViewModel;

                // LoadTheRootTree already loads the root directly, so expanding the root does
                // nothing here.
                if(ctvm.IsRootItem())
                {
                    return;
                }

                DoTaskAsync(() => {
                    loadItem(ctvm);
                });

            });
            // Accepts either a tree item, where the root maps to the empty relative path, or a
            // plain path string, which is what CheckForWork passes as TargetFolder.
            MoveCopySelectVM.SelectCommand = new DelegateCommand(async (arg) => {


                if(arg is ClassicTreeItemViewModel)
                {
                    ClassicTreeItemViewModel selected = arg as ClassicTreeItemViewModel;

                    string selPath = selected.IsRootItem() ? "" : selected.NameAndRelPath;
                    await selectPathAndExecute(selPath);
                }
                else if(arg is string )
                {
                   await selectPathAndExecute(arg as string);
                }
            });

        }
        #endregion

        #region public methods

        /// <summary>
        /// When the view model is already in progress mode, replays the selection with its
        /// TargetFolder so the work starts without a user pick; otherwise it does nothing.
        /// </summary>
        public void CheckForWork()
        {
            if (MoveCopySelectVM.IsProgressMode)
            {
                MoveCopySelectVM.SelectCommand.Execute(MoveCopySelectVM.TargetFolder);
            }
        }

        /// <summary>
        /// Creates the root item on the GUI thread, fills it with loadItem on the calling thread,
        /// then publishes it as the only RootItem and expands it. initializing is cleared right
        /// after publishing, while InitializingTree is cleared only after a further 500 ms delay.
        /// </summary>
        public async Task LoadTheRootTree()
        {
            initializing = true;
            MoveCopySelectVM.InitializingTree = true;
            ClassicTreeItemViewModel root = null;

            RunOnGuiBlock(() =>
            {
                // The root's callback selects the empty relative path, the same path loadItem uses
                // to read the root directory.
                root = new ClassicTreeItemViewModel(tresorName, null,() => {

                    selectPathAndExecute("");

                });
            });
            // When called through ShowAsync this runs inside Task.Run, and loadItem sends its own
            // GUI updates through RunOnGuiBlock.
            loadItem(root);
            
            RunOnGuiBlock(()=>{
                MoveCopySelectVM.RootItem = new ObservableCollection<ClassicTreeItemViewModel> { root};
                MoveCopySelectVM.RootItem.First().IsExpanded = true;

            });
            initializing = false;

            await Task.Delay(500);
            MoveCopySelectVM.InitializingTree = false;
            

        }

        /// <summary>
        /// Shows the picker in the host's modal dialog (with a target folder it starts the work at once) and destroys the model when it closes
        /// </summary>
        public static async Task ShowAsync(UserSpecificObjects currentUser, TresorModel tresor, string tresorName, string[] fileRelPaths, MoveCopyOperation oper, string targetFolder = null)
        {
            var model = new MoveCopySelectModel(currentUser, tresor, tresorName, fileRelPaths, oper, targetFolder);
            var hostWindow = App.Current.MainWindow as IDialogHostWindow;
            var window = new WinGuiV4.Windows.MoveCopySelectWindow { DataContext = model.MoveCopySelectVM, HostWindow = hostWindow };
            // This must happen before any RunOnGui or RunOnGuiBlock call, otherwise those helpers
            // skip their actions.
            model.MoveCopySelectVM.Dispatcher = new WpfEventDispatcher(window.Dispatcher);
            // The dialog task is kept and not yet awaited, so the tree can load or the work can
            // start while the window is open. The model is destroyed only after the dialog
            // completes.
            var closed = hostWindow.ShowModalDialogAsync(window);
            if (targetFolder == null)
                await Task.Run(model.LoadTheRootTree);
            else
                model.CheckForWork();
            await closed;
            await model.DestroyAsync();
        }

        #endregion
        #region private methods

        #region GUI variables

        /// <summary>
        /// "move" "copy" lower
        /// </summary>
        string moveCopyText
        {
            get
            {
                // Any operation other than Copy gets the Move text.
                if (operation == MoveCopyOperation.Copy)
                {
                    return Resources.CloudBrowser_FileContextMenu_Copy.ToLower();
                }
                else
                {
                    return Resources.CloudBrowser_FileContextMenu_Move.ToLower();

                }
            }
        }

        #endregion


        /// <summary>
        /// Runs the whole move or copy into relPath. DoTaskAsync is called without await, so this
        /// method returns once the work is handed over. The work closes the dialog with true when
        /// it was not cancelled, or with false when an exception escapes.
        /// </summary>
        private async Task selectPathAndExecute(string relPath)
        {
            if(selected)
            {
                return;
            }

            selected = true;
            MoveCopySelectVM.SelectedFolder = relPath;
            // The loop below reads SelectedFolder as the destination for every file.
            MoveCopySelectVM.TargetFolder = MoveCopySelectVM.SelectedFolder;
            bool stopped = false;
            // Cancel only sets a local flag, and the loop checks it after each file, so the
            // current file's operation still completes. A stopped run does not close the dialog
            // here.
            MoveCopySelectVM.CancelCommand = new DelegateCommand((arg) =>
            {
                stopped = true;
            });
            MoveCopySelectVM.IsProgressMode = true;
            DoTaskAsync(() =>
            {

                Thread.Sleep(1000);
                try
                {

                    IDirectoryTransactions cloudDir;
                    bool wasRefreshed;
                    // The root directory is opened and held, then disposed around the loop. On
                    // error or a null result the failure is logged and MoveCopyFailed shows the
                    // initialization error; since stopped is still false, the dialog is afterwards
                    // closed with true.
                    IGarrimexError error =  cloudOperations.GetDirectory("",out cloudDir,out wasRefreshed);
                    if(error.IsError || cloudDir == null)
                    {
                        CurrentUser.Global.Log(true, "Failed to " + moveCopyText + " files, reason: " + error.ErrorString, WinguiErrorCodes.FileMoveCopyError, LogSeverity.Error, error);
                        RunOnGuiBlock(MoveCopyFailed);
                        
                    }
                    else
                    {
                        using (cloudDir)
                        {
                            // res holds the current conflict decision and applyToAll says whether
                            // it carries over to later files. Unless applyToAll is set, res
                            // returns to None after each file.
                            ConflictResult res = ConflictResult.None;
                            
                            bool applyToAll = false;
                            if(!error.IsError && cloudDir != null)
                            {
                                for(int i = 0;i<sourceRelPaths.Length;i++)
                                {
                                    // Example: "Docs/a.txt" gives sourceRel "Docs" and fileName
                                    // "a.txt", while a top-level "a.txt" gives an empty sourceRel.
                                    string sourceRel = Path.GetDirectoryName(sourceRelPaths[i]);
                                    string fileName = Path.GetFileName(sourceRelPaths[i]);

                                    string targetFolder = MoveCopySelectVM.SelectedFolder;

                                    bool resolvedConflict = false;
                                    // resolvedConflict is true only when the current decision is
                                    // KeepBoth, which happens on the retry that follows a KeepBoth
                                    // answer. It is passed as the last argument to CopyFile or
                                    // MoveFile.
                                    if (res != ConflictResult.Overwrite && res == ConflictResult.KeepBoth)
                                    {
                                        resolvedConflict = true;
                                    }


                                     // Starts as an error, so an operation value that is neither
                                     // Copy nor Move falls into the error path below.
                                     IGarrimexError fileOpError = WinZenlavoError.CreateUnknownError("Not initialized.");//the error
                                    if (operation == MoveCopyOperation.Copy)
                                    {
                                        fileOpError = cloudOperations.CopyFile(
                                            sourceRel, targetFolder, fileName, resolvedConflict);
                                    }
                                    else if (operation == MoveCopyOperation.Move)
                                    {
                                        fileOpError =
                                        cloudOperations.MoveFile(
                                            sourceRel, targetFolder, fileName, resolvedConflict);
                                    }
                                    else
                                    {
                                        CurrentUser.Global.Log(true, "Unknown move copy operation: " + operation, WinguiErrorCodes.FileMoveCopyError, LogSeverity.Error, null);
                                    }

                                    if(fileOpError.IsError)
                                    {

                                        // Error code 348 leads into the conflict handling below.
                                        // Any other error is logged, and depending on its code an
                                        // error dialog may be shown.
                                        if ((int)fileOpError.ErrorString.ToGarrimexErrorCode() == 348)
                                        {



                                            //conflict hanlding
                                            if (res == ConflictResult.Skip)
                                            {
                                                // res can only be Skip here when it was kept by an
                                                // apply-to-all choice, because a one-off Skip is
                                                // reset to None straight after it is chosen. Such
                                                // files are passed over without asking.
                                                if (!applyToAll)
                                                {
                                                    res = ConflictResult.None;
                                                }
                                                //the show will come only if res == none
                                                continue;
                                            }
                                            //we have a conflict and dunno what to do
                                            MoveCopySelectVM.InitiateConflict();
                                            // The prompt is posted to the GUI thread while this
                                            // worker blocks in WaitForConflictResolution. The loop
                                            // resumes only after the user answers.
                                            RunOnGui(() =>
                                            {
                                                MoveCopySelectVM.ShowConflict(fileName);
                                            });

                                            MoveCopySelectVM.WaitForConflictResolution();

                                            // The answer and the apply-to-all checkbox are read
                                            // back from the view model. Each is also reported as a
                                            // usage metric below.
                                            res = MoveCopySelectVM.ActualConflictResult;//keep both/skip
                                            applyToAll = MoveCopySelectVM.ActualApplyAll;


                                            if(res == ConflictResult.KeepBoth)
                                            {
                                                
                                                    UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v3_MoveCopyRename_KeepBothClicked, false);
                                            }

                                            if(applyToAll)
                                            {
                                                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v3_MoveCopyRename_ApplyToAllChecked, false);
                                            }

                                            if (res == ConflictResult.Skip)
                                            {
                                                UserSessionLogger.Instance.LogMetricAlways(ExtendedMetricsType.ExtendedMetrics_v3_MoveCopyRename_SkipClicked, false);
                                                if (!applyToAll)
                                                {
                                                    res = ConflictResult.None;
                                                }
                                                continue;
                                            }
                                            else
                                            {
                                                // Any answer other than Skip retries the same file
                                                // with res kept for that pass. Example: a KeepBoth
                                                // answer on file 2 makes i go 2, 1, 2, and the retry
                                                // passes resolvedConflict as true.
                                                i--;
                                                continue;
                                            }
                                            
                                        }
                                        else
                                        {
                                            CurrentUser.Global.Log(true, "Failed to " + moveCopyText + " file, reason: " + fileOpError.ErrorString, WinguiErrorCodes.FileMoveCopyError, LogSeverity.Error, fileOpError);
                                        }

                                        // A failure with error code 375 shows no dialog. Every
                                        // other non-conflict failure, including an unknown
                                        // operation, shows an error dialog with a Skip button and
                                        // then moves on to the next file.
                                        int tresErr = (int)fileOpError.ErrorString.ToGarrimexErrorCode();
                                        if (tresErr != 375)
                                        {
                                            RunOnGuiBlock(async () =>
                                            {
                                                await MessageBoxShows.ShowUnknownErrorDialogAsync(Smart.Format(Resources.MoveCopy_FailedToMoveCopy, moveCopyText, Path.GetFileName(sourceRel)), Resources.MessageBox_Skip, MessageBoxIconTypes.Error, true);
                                            });
                                        }
                                    }
                                    else
                                    {
                                        // Only successful operations raise FinishedFileCount, so
                                        // skipped and failed files are not counted.
                                        MoveCopySelectVM.FinishedFileCount++;
                                        //succ
                                    }

                                    // Cancel takes effect here, after the current file has been
                                    // handled.
                                    if(stopped)
                                    {
                                        break;
                                    }
                                    if (!applyToAll)
                                    {
                                        res = ConflictResult.None;
                                    }
                                }
                                Thread.Sleep(1000);
                            }
                        }
                    }

                    // Closes with true after any run that was not cancelled, including the branch
                    // above where the root directory could not be read.
                    if(!stopped)
                    {
                        RunOnGui(() =>
                        {
                            MoveCopySelectVM.CloseDialog(true);
                        });
                    }
                }
                    
                catch
                {
                    // An exception escaping the work closes the dialog with false.
                    RunOnGui(() =>
                    {
                        MoveCopySelectVM.CloseDialog(false);
                    });
                }

            });
        }

        /// <summary>
        /// Fills node.Children with the node's subfolders and returns true, or returns false
        /// without any work when the node is not in its loading state. Each failure path calls
        /// InitEmptyChildren instead of rethrowing, so the node ends up loaded, possibly without
        /// children.
        /// </summary>
        private bool loadItem(ClassicTreeItemViewModel node)
        {
            if(!node.IsLoading)
            {
                return false;
            }

            try
            {

                IDirectoryTransactions subDir;
                bool refreshed;
                IGarrimexError errorGetDir;
                // The root maps to the empty relative path, and every other node uses its
                // NameAndRelPath.
                if (node.IsRootItem())
                {

                    errorGetDir = cloudOperations.GetDirectory("",out subDir,out refreshed);
                }
                else
                {
                     errorGetDir = cloudOperations.GetDirectory( node.NameAndRelPath,out subDir, out refreshed);
                }

                if(errorGetDir.IsError || subDir == null)
                {
                    App.Current.Global.Log(true, "Failed to get directory for movecopy model! " + errorGetDir.ErrorString, WinguiErrorCodes.SelectiveSyncError, LogSeverity.Error, errorGetDir);
                    RunOnGuiBlock(node.InitEmptyChildren);
                    return true;
                }
                using(subDir)
                {
                    // When GetDirectory has not already refreshed the directory, a refresh is
                    // tried. Refresh errors are only logged and exceptions swallowed, so the
                    // listing still goes ahead.
                    if(!refreshed)
                    {
                        try
                        {
                            bool needsRefresh;
                            IGarrimexError refError = cloudOperations.RefreshDirectoryIfNeeded(subDir, out needsRefresh);
                            if(refError.IsError)
                            {
                                CurrentUser.Global.Log(true, "Failed to refresh dir when loading movecopy item! " + refError.ErrorString, WinguiErrorCodes.SelectiveSyncError, LogSeverity.Error,refError);
                            }
                        }
                        catch
                        {

                        }
                    }
                   
                    
                    IEnumerable<Tuple<string, PathType>> subnames = new List<Tuple<string, PathType>>();

                    try
                    {
                        // Child names are read under the directory's read lock, and only folder
                        // entries are kept. If reading throws, subnames stays empty and the node
                        // gets empty children.
                        subnames = subDir.ReadLockAction((rl) =>
                                 {

                                     return rl.GetChildrenNames();//get names

                                 }).Where((x) => x.Item2 == PathType.Folder);
                    }
                    catch (Exception ex)
                    {

                        RunOnGuiBlock(node.InitEmptyChildren);
                    }

                    if (subnames.Any())
                    {
                        //we have more directories
                        List<ClassicTreeItemViewModel> newNodes = new List<ClassicTreeItemViewModel>();

                        int checkpoint = Utilities.Timed.Time.GetTime();//this block is possibly huge, this is a timeout before starting looking for swaps.
                        bool startLookForUnswaps = false;//once we see that this whole block takes too long, we lookup swaps as well
                        foreach (Tuple<string, PathType> data in subnames)
                        {
                             


                           

                            // Names containing ".zenlavo", in any letter case, are left out of the
                            // tree.
                            if (!data.Item1.ToLower().Contains(".zenlavo"))
                            {
                                ClassicTreeItemViewModel ret = null;
                                // Each child item is created on the GUI thread. Its callback
                                // selects that child's relative path, the same way the root's
                                // callback selects the empty path.
                                RunOnGuiBlock(() =>
                                {

                                    string relP = TreeViewItemViewModelBase.BuildRelPath(data.Item1, node);
                                    ret = new ClassicTreeItemViewModel(relP, node,  () =>
                                    {
                                        selectPathAndExecute(relP);

                                    });
                                });


                                //we check once in a timing list at all children if they themselves have children, we should know about this
                                //we only do this if we are already crazy, could be millions of children, if a folder was locked
                                if(!startLookForUnswaps)
                                {
                                    startLookForUnswaps = Utilities.Timed.Time.GetTime() - checkpoint > 3000;//after 3 seconds, give up on checking hasChildren, we can't afford to wait for everything

                                    // The child's own directory is opened to see whether it holds
                                    // any folders, and a child with none is marked with
                                    // InitEmptyChildren. The budget is tested before this check,
                                    // so the child at which the time runs out is still checked,
                                    // while later children are not.
                                    try
                                    {

                                        IDirectoryTransactions childUnswap;
                                        IGarrimexError errorDir = cloudOperations.GetDirectory(ret.NameAndRelPath, out childUnswap, out refreshed);
                                        if (errorDir.IsError)
                                        {
                                            //load error? can't stop that though... so not gonna stop it - impacting the application response time every time... this kind of errors are VERY common because of unswaps.
                                            CurrentUser.Global.Log(true, "Failed to get dir when loading child dir! " + errorDir.ErrorString, WinguiErrorCodes.SelectiveSyncError, LogSeverity.Warning, errorDir);
                                        }
                                        // A using statement accepts a null resource, and the null
                                        // check below guards the read.
                                        using (childUnswap)
                                        if (childUnswap != null)
                                        {
                                            if (!childUnswap.ReadLockAction((rl) =>
                                            {

                                                return rl.GetChildrenNames().Any((inChi) => inChi.Item2 == PathType.Folder);
                                            }))
                                            {
                                                 
                                                ret.InitEmptyChildren();//contains no folders
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        //did not find
                                    }
                                }
                                newNodes.Add(ret);
                            }
                            
                            

                                    
                        }
                            
                       

                        // InitEmptyChildren runs before the new items are added. The list is then
                        // sorted by the items' default ordering and added in one GUI call.
                        RunOnGuiBlock(node.InitEmptyChildren);

                        newNodes.Sort();

                        RunOnGuiBlock(() => node.Children.AddRange(newNodes));
                    }
                    else
                    {
                       RunOnGuiBlock(node.InitEmptyChildren);//no children, no lookup next time
                    }
                }
            }
            catch(IGarrimexError te)
            {
                 
                CurrentUser.Global.Log(true, "Something went really wrong when loading selective sync tree item! " + te.ErrorString, WinguiErrorCodes.SelectiveSyncError, LogSeverity.Error, te);
                RunOnGuiBlock(node.InitEmptyChildren);
            }
            catch(Exception ex)
            {
                CurrentUser.Global.Log(true, "Something went really wrong when loading selective sync tree item!", ex, WinguiErrorCodes.SelectiveSyncError, LogSeverity.Error);

                RunOnGuiBlock(node.InitEmptyChildren);//no children, no lookup next time
            }
            return true;//loaded
        }

        /// <summary>
        /// Declared async void so it can be passed to RunOnGuiBlock as an Action. The blocking call
        /// therefore returns once the method first yields at its await, not when the dialog closes.
        /// </summary>
        async void MoveCopyFailed()
        {
            await MessageBoxShows.ShowUnknownErrorDialogAsync(Smart.Format(Resources.MoveCopy_FailedToInitialize, moveCopyText), Resources.MessageBox_OK, MessageBoxIconTypes.Error, true);

				
        }

        #endregion

        #region stoppable functions

        /// <summary>
        /// Starts destroying cloudOperations and does not await the returned task.
        /// </summary>
        public override void BeforeStopEverything()
        {
            cloudOperations.DestroyAsync();
        }

        public override void Dispose()
        {

        }

        public override void Refresh()
        {

        }

        #endregion

        #region helpers

        /// <summary>
        /// Queues the action on the view model's dispatcher without waiting for it. Without a
        /// dispatcher the action is not run.
        /// </summary>
        public void RunOnGui(Action act)
        {
            if (MoveCopySelectVM.Dispatcher != null)
            {
                MoveCopySelectVM.Dispatcher.BeginInvoke(act);
            }
        }

        /// <summary>
        /// Runs the action on the dispatcher and waits for it to finish, which callers rely on, for
        /// example LoadTheRootTree reading root right after creating it. Without a dispatcher the
        /// action is not run and anything it would assign keeps its earlier value.
        /// </summary>
        public void RunOnGuiBlock(Action act)
        {
            if (MoveCopySelectVM.Dispatcher != null)
            {
                MoveCopySelectVM.Dispatcher.Invoke(act);
            }
        }
        #endregion
    }
}
