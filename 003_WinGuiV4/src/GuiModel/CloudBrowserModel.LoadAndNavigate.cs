/*
 * Loads cloud directory listings into a cached tree of TreeItem nodes and mirrors them into the
 * cloud browser view model. The file also holds the loading flags, dispatcher helpers, teardown
 * and new-folder creation that surround this work. LoadDirContentToVm shows any cached children at
 * once, then fetches the directory through CloudOperations inside DoTaskAsync, and either replaces
 * the children or diffs them and pushes the result to the GUI. NavigateToInnerRelPath instead
 * starts at rootTreeItem and refetches each level down to the target. actualBrowsingItem is the
 * shared state: the UI update helpers recheck it, so a result for a directory the user has already
 * left is not shown. Dispose and BeforeStopEverything clear isAlive first, and the background load
 * checks that flag before it uses its result.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using SmartFormat;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.GuiModel

{
    internal partial class CloudBrowserModel : DestroyableTaskGuard, ISelectedContentHost
    {
        /// <summary>
        /// Returns null when the directory is cached and shouldRefreshAfter is false. Otherwise it
        /// returns the DoTaskAsync task, whose tuple holds the error result, the directory
        /// transactions and the new child set; the child set is null on failure. An empty
        /// dirRelPath means the root. firstRootLoad makes this call drive the major loading and
        /// failed flags.
        /// </summary>
        internal Task<Tuple<IGarrimexError, IDirectoryTransactions, HashSet<TreeItem<CloudModelItemData>>>> LoadDirContentToVm
            (string dirRelPath, bool shouldRefreshAfter = true, bool firstRootLoad = false)
        {
            // IF it is just navigating without refresh, we must disable Copy/Move while items are changing
            CloudBrowserVM.CanBeSorted = false;

            if (firstRootLoad)
            {
                setMajorLoading(true);
            }

            // foundInCache is true only when the node exists and its children were already loaded.
            // foundItem is captured by the background closure and may be replaced there by a newly
            // created node.
            var foundInCache = false;
            TreeItem<CloudModelItemData> foundItem = null;

            try
            {
                if (String.IsNullOrEmpty(dirRelPath))
                {
                    foundItem = rootTreeItem;
                }
                else
                {
                    foundItem = searchForTreeItem(dirRelPath);
                }

                if (foundItem != null)
                {
                    var childs = foundItem.Children;

                    // A null Children set means the node was never listed. A non-null set, even an
                    // empty one, counts as cached.
                    if (childs != null)
                    {
                        actualBrowsingItem = foundItem;

                        // The cached children are shown synchronously before the network fetch, so
                        // navigating back to a known folder is immediate.
                        updateUiWithClearAndAddItems(actualBrowsingItem, actualBrowsingItem.Children);
                        foundInCache = true;

                        loadActualBroswingItemInSelectedContent();
                    }
                    else
                    {
                        foundInCache = false;
                    }
                }
            }
            catch (IGarrimexError te)
            {
                //Log
                CurrentUser.Global.Log(true, $"Failed to load cloud browser content: {te.ErrorString}", WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, te);
                // A failed cache lookup is only logged. Execution falls through to the remote
                // fetch, with foundInCache still false.
                if (firstRootLoad)
                    setMajorLoadingFailed(true);
            }
            catch (Exception e)
            {
                CurrentUser.Global.Log(true, $"Failed to load cloud browser content!", e, WinguiErrorCodes.CloudBrowserError, LogSeverity.Error);
                if (firstRootLoad)
                    setMajorLoadingFailed(true);
            }

            // if we opened to dir which is cached, then we are finished, no call required.
            if (!shouldRefreshAfter && foundInCache)
            {
                // Callers must handle the null return. NavigateToInnerRelPath swaps it for a
                // completed task.
                if (firstRootLoad)
                {
                    setMajorLoading(false);
                    setMajorLoadingFailed(false);
                }
                return null;
            }

            return DoTaskAsync(() =>
            {
                try
                {
                    // The finally block clears this flag again on every exit, including the early
                    // null return and exceptions.
                    setMinorLoading(true);

                    IDirectoryTransactions directoryTransactions;
                    IGarrimexError directoryRes;

                    // When the core call reports changed content, the extra
                    // refreshCurrentDirectory at the end is skipped.
                    var refreshCachedEntriesAfterGotTree = false;
                    bool contentChanged;
                    // There are three ways to fetch. The root uses GetRootDirectory. A directory
                    // node whose parent already holds a Directory handle uses GetChildDirectory
                    // with just the last path segment; for example "a/b" under a loaded "a" calls
                    // GetChildDirectory("b", handle of a). Everything else goes through the full
                    // relative path.
                    if (foundItem != null && foundItem.IsRoot)
                    {
                        directoryRes = UploaderDownloader.CloudOperations.GetRootDirectory(out directoryTransactions, out contentChanged);
                        refreshCachedEntriesAfterGotTree = contentChanged;
                    }
                    else if (foundItem != null && foundItem.Item is CloudModelDirectoryData &&
                             (foundItem?.Parent?.Item as CloudModelDirectoryData)?.Directory != null)
                    {
                        directoryRes = UploaderDownloader.CloudOperations.GetChildDirectory(Path.GetFileName(dirRelPath),
                            (foundItem.Parent.Item as CloudModelDirectoryData).Directory, out directoryTransactions,
                            out contentChanged);
                        refreshCachedEntriesAfterGotTree = contentChanged;
                    }
                    else
                    {
                        directoryRes = UploaderDownloader.CloudOperations.GetDirectory(dirRelPath, out directoryTransactions, out contentChanged);
                        refreshCachedEntriesAfterGotTree = contentChanged;
                    }

                    // If the model was disposed during the remote call, the result is dropped
                    // before it can touch the tree or the view model.
                    if (!isAlive)
                        return null;

                    // With no transactions, the reported error is replaced by an unknown error and
                    // the tuple carries nulls. Otherwise the reported error and the transactions
                    // are returned; the child set is null in both cases.
                    if (directoryRes.IsError || directoryTransactions == null)
                    {
                        CurrentUser.Global.Log(true, $"Get directory failed! Returned: {directoryRes}", WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, directoryRes);
                        if (firstRootLoad)
                            setMajorLoadingFailed(true);
                        return directoryTransactions == null
                            ? new Tuple<IGarrimexError, IDirectoryTransactions, HashSet<TreeItem<CloudModelItemData>>>(
                                WinZenlavoError.CreateUnknownError(""), null,
                                null)
                            : new Tuple<IGarrimexError, IDirectoryTransactions, HashSet<TreeItem<CloudModelItemData>>>(directoryRes, directoryTransactions, null);
                    }

                    // The fresh handle is stored on the node so that a later load of one of its
                    // children can take the GetChildDirectory path.
                    if (foundItem != null && foundItem.Item is CloudModelDirectoryData)
                    {
                        (foundItem.Item as CloudModelDirectoryData).Directory = directoryTransactions;
                    }
                    else
                    {
                        // A path not yet in the tree needs its parent node already loaded. For
                        // example, "a/b/c" requires "a/b" to be found. The exception escapes the
                        // try block, which has only a finally, so the returned task faults.
                        var parentItem = searchForTreeItem(Path.GetDirectoryName(dirRelPath));
                        if (parentItem == null)
                            throw new InvalidOperationException("This method cannot be used to get inner, not-parent-loaded items.");

                        var newItem =
                            new TreeItem<CloudModelItemData>(
                                new CloudModelDirectoryData(dirRelPath, directoryTransactions), parentItem);
                        foundItem = newItem;
                    }

                    // Child names are read under the transactions' read lock.
                    var childs = directoryTransactions.ReadLockAction(rl => rl.GetChildrenNames());

                    var cleanList = convertCoreDirListToMyDirList(childs, foundItem);

                    if (firstRootLoad)
                    {
                        setMajorLoading(false);
                        setMajorLoadingFailed(false);
                    }

                    // Only a fresh load replaces Children. A cached node is diffed in place at the
                    // call below, so its existing child nodes and their loaded subtrees are kept.
                    if (!foundInCache)
                        foundItem.Children = cleanList;

                    actualBrowsingItem = foundItem;
                    // This is queued without blocking, unlike the list update that follows.
                    RunOnGui(loadActualBroswingItemInSelectedContent);

                    if (foundInCache)
                    {
                        // Matching relies on HashSet.Contains, so it depends on how TreeItem
                        // defines equality.
                        checkDifferenceAndUpdateUIWithDifferenceAndUpdateOriginalBrowsedWithDifference(actualBrowsingItem, cleanList);
                    }
                    else
                    {
                        updateUiWithClearAndAddItems(actualBrowsingItem, actualBrowsingItem.Children);
                    }

                    // If we need to load and store the real tree from the cloud here
                    if (!refreshCachedEntriesAfterGotTree && shouldRefreshAfter)
                        refreshCurrentDirectory(false);

                    // On success, the third element is the converted child set, even when the
                    // cached set was kept and only diffed.
                    return new Tuple<IGarrimexError, IDirectoryTransactions, HashSet<TreeItem<CloudModelItemData>>>(directoryRes, directoryTransactions, cleanList);

                }
                finally
                {
                    setMinorLoading(false);
                }
            });
        }

        /// <summary>
        /// Runs blocking on the GUI thread and does nothing if the user has moved to another
        /// directory. For example, 1001 children force list view, while exactly 1000 do not.
        /// Thumbnails are refreshed after the blocking call returns, so they see the new entries.
        /// </summary>
        private void updateUiWithClearAndAddItems(TreeItem<CloudModelItemData> originalBrowsed, HashSet<TreeItem<CloudModelItemData>> cleanList)
        {
            RunOnGuiBlock(() =>
            {
                if (!actualBrowsingItem.Item.NameAndRelPath.RelPathEquals(originalBrowsed.Item.NameAndRelPath))
                    return;

                if (cleanList.Count > 1000)
                {
                    CloudBrowserVM.ViewModeOverridden = true;
                    CloudBrowserVM.ViewMode = ListViewMode.List;
                    CloudBrowserVM.IsIconsView = false;
                    CloudBrowserVM.IsListView = true;
                }

                // The current directory itself is passed along as an FsDirectoryViewModel. The
                // "as" cast yields null if the conversion returns another type.
                CloudBrowserVM.AddActuals(convertCloudModelItemsToGuiItems(cleanList), convertOne(actualBrowsingItem.Item, false) as FsDirectoryViewModel);
                CloudBrowserVM.ActualPath = originalBrowsed.Item.NameAndRelPath;
                // Only the root node has no parent.
                CloudBrowserVM.IsRoot = originalBrowsed.Parent == null;
            });

            updateThumbnails(false);
        }

        /// <summary>
        /// Merges a fresher listing into the cached children. For example, children {a, b, p},
        /// where p is a placeholder, and fresher {b, c} give missing {c} and removed {a}, leaving
        /// {b, c, p}. Placeholders are never removed here, so pending entries survive a listing
        /// that does not yet contain them. The model is updated even if the user has navigated
        /// away; the GUI is updated only if they have not.
        /// </summary>
        private void checkDifferenceAndUpdateUIWithDifferenceAndUpdateOriginalBrowsedWithDifference(TreeItem<CloudModelItemData> originalBrowsed, HashSet<TreeItem<CloudModelItemData>> fresherContent)
        {
            var missingItems = new HashSet<TreeItem<CloudModelItemData>>();
            var removedItems = new HashSet<TreeItem<CloudModelItemData>>();

            foreach (var fcc in fresherContent)
            {
                if (!originalBrowsed.Children.Contains(fcc))
                {
                    missingItems.Add(fcc);
                }
            }

            foreach (var actOld in originalBrowsed.Children)
            {
                if (!actOld.Item.IsPlaceholder && !fresherContent.Contains(actOld))
                    removedItems.Add(actOld);
            }

            // If nothing differs, no GUI work is queued.
            if (missingItems.Count == 0 && removedItems.Count == 0)
                return;

            foreach (var mi in missingItems)
            {
                originalBrowsed.Children.Add(mi);
            }

            foreach (var ri in removedItems)
            {
                originalBrowsed.Children.Remove(ri);
            }


            // The check runs here and again inside the queued action, because actualBrowsingItem
            // can change before the dispatcher runs it.
            if (!actualBrowsingItem.Item.NameAndRelPath.RelPathEquals(originalBrowsed.Item.NameAndRelPath))
                return;

            RunOnGui(() =>
            {
                if (!actualBrowsingItem.Item.NameAndRelPath.RelPathEquals(originalBrowsed.Item.NameAndRelPath))
                    return;

                CloudBrowserVM.UpdateActuals(convertCloudModelItemsToGuiItems(missingItems), convertCloudModelItemsToGuiItems(removedItems));

                // Thumbnails are refreshed only when entries were added.
                if (missingItems != null && missingItems.Count > 0)
                    updateThumbnails(false);
            });
        }


        /// <summary>
        /// Pushes caller-supplied additions and removals to the view without changing the tree.
        /// Either list may be null and is then passed on as null.
        /// </summary>
        private void updateUIWithDifference(TreeItem<CloudModelItemData> originalBrowsed, IEnumerable<TreeItem<CloudModelItemData>> addedItems, IEnumerable<TreeItem<CloudModelItemData>> removingItems = null)
        {
            if (!actualBrowsingItem.Item.NameAndRelPath.RelPathEquals(originalBrowsed.Item.NameAndRelPath))
                return;

            RunOnGui(() =>
            {
                if (!actualBrowsingItem.Item.NameAndRelPath.RelPathEquals(originalBrowsed.Item.NameAndRelPath))
                    return;

                CloudBrowserVM.UpdateActuals(addedItems != null ? convertCloudModelItemsToGuiItems(addedItems) : null, removingItems != null ? convertCloudModelItemsToGuiItems(removingItems) : null);

                if (addedItems != null && addedItems.Any())
                    updateThumbnails(false);
            });
        }

        /// <summary>
        /// Copies the placeholder flag from a tree node onto the matching view entry and refreshes
        /// thumbnails. If the user has left originalBrowsed or no entry matches, nothing happens.
        /// </summary>
        private void changePlaceholderModeInUI(TreeItem<CloudModelItemData> originalBrowsed, TreeItem<CloudModelItemData> itemToChange)
        {
            RunOnGui(() =>
            {
                if (!actualBrowsingItem.Item.NameAndRelPath.RelPathEquals(originalBrowsed.Item.NameAndRelPath))
                    return;

                // string.Equals here is an ordinal, case-sensitive comparison on the entry name.
                var actualEntry = CloudBrowserVM.ActualFsEntries.FirstOrDefault(x => x.Name.Equals(itemToChange.Item.Name));
                if (actualEntry != null)
                {
                    actualEntry.IsPlaceholder = itemToChange.Item.IsPlaceholder;
                    updateThumbnails(false);
                }

            });
        }

        /// <summary>
        /// Probes the path as a directory first and then as a file, which can mean two remote
        /// calls. It returns null when both lookups fail; a path that resolves as a directory never
        /// reaches the file lookup.
        /// </summary>
        public Task<FileType?> GetRelPathType(string relPath)
        {
            return Task.Run(() =>
            {
                IDirectoryTransactions t;
                bool changed;
                var de = UploaderDownloader.CloudOperations.GetDirectory(relPath, out t, out changed);
                if (!de.IsError && t != null)
                    return FileType.Directory;

                IFileTransactions ft;
                var fe = UploaderDownloader.CloudOperations.GetFile(relPath, out ft);
                if (!fe.IsError && ft != null)
                    return FileType.File;

                return (FileType?) null;
            });
        }

        /// <summary>
        ///     Navigates to a given rel path from the root clean
        /// </summary>
        public void NavigateToInnerRelPath(String dirRelPath, bool shouldUseLoad = true, String selectItemIfYouWant = null)
        {
            // Both closures touch the major flags only when shouldUseLoad is set.
            Action reportFinish = () =>
            {
                if (shouldUseLoad)
                {
                    setMajorLoading(false);
                    setMajorLoadingFailed(false);
                }
            };
            Action reportError = () =>
            {
                if (shouldUseLoad)
                {
                    setMajorLoadingFailed(true);
                }
            };

            if (shouldUseLoad)
            {
                setMajorLoading(true);
            }

            //Navigate to root
            if (String.IsNullOrEmpty(dirRelPath))
            {
                // A root load uses firstRootLoad, which manages the major flags itself. When the
                // root is cached, LoadDirContentToVm returns null, and the completed task
                // substitute lets Wait still be called.
                Task loadTask = LoadDirContentToVm("", false, true) ?? (Task)Task.FromResult(0);

                // The load is waited for inside DoTaskAsync, and the selection step is passed as
                // its second delegate.
                this.DoTaskAsync(loadTask.Wait, () =>
                {
                    RunOnGui(() =>
                    {
                        if (!String.IsNullOrEmpty(selectItemIfYouWant))
                        {
                            // Only the last path segment is compared, and the comparison ignores
                            // case by lowering both sides.
                            var nameOfItem = Path.GetFileName(selectItemIfYouWant);

                            // i counts only FsEntryViewModel entries. For example, with a view of
                            // [X, "a", "b"], where X is another type, searching for "b" gives
                            // index 1.
                            var i = 0;
                            var finded = -1;
                            foreach (var options in CloudBrowserVM.ActualFsEntriesView)
                            {
                                if (options is FsEntryViewModel)
                                {
                                    if (options.Name.ToLower().Equals(nameOfItem.ToLower()))
                                    {
                                        finded = i;
                                        break;
                                    }
                                    i++;
                                }
                            }

                            if (finded >= 0)
                                CloudBrowserVM.SelectAnIndex(finded, true);
                        }
                    });
                });
            }
            else
            {
                this.DoTaskAsync(() =>
                {
                    // Entry 0 is fetched against rootTreeItem without descending. Each later entry
                    // must match a child of the node loaded in the previous iteration.
                    var relativePathList = getParentsRelPathList(dirRelPath);

                    var childs = new HashSet<TreeItem<CloudModelItemData>>();
                    TreeItem<CloudModelItemData> browsingItem = rootTreeItem;
                    for (var i = 0; i < relativePathList.Length; i++)
                    {
                        var actRelPath = relativePathList[i];

                        if (i != 0)
                        {
                            // If no child matches, the loop stops with a null node and the
                            // navigation reports an error.
                            browsingItem = browsingItem.Children.FirstOrDefault(x => x.Item.NameAndRelPath.RelPathEquals(actRelPath));
                            if (browsingItem == null)
                                break;
                        }

                        IDirectoryTransactions trans;
                        bool treeChanged;
                        // Every level is refetched, whether or not it was cached.
                        var de = UploaderDownloader.CloudOperations.GetDirectory(actRelPath, out trans, out treeChanged);
                        if (de.IsError || trans == null)
                        {
                            CurrentUser.Global.Log(true, $"Get directory failed! Returned: {de}", WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, de);
                            browsingItem = null;
                            break;
                        }

                        var cc = trans.ReadLockAction(rl => rl.GetChildrenNames());
                        if (browsingItem == null)
                            break;

                        childs = convertCoreDirListToMyDirList(cc, browsingItem);
                        // The whole child set is replaced, so any subtrees previously cached under
                        // this level are dropped.
                        browsingItem.Children = childs;

                        if (browsingItem.Item is CloudModelDirectoryData)
                            (browsingItem.Item as CloudModelDirectoryData).Directory = trans;

                    }

                    // childs holds the last level that was loaded, which is the target directory.
                    if (browsingItem != null)
                    {
                        actualBrowsingItem = browsingItem;
                        // The major flags are cleared before the list is filled, and the list
                        // update below blocks on the dispatcher.
                        reportFinish();

                        updateUiWithClearAndAddItems(actualBrowsingItem, childs);

                        RunOnGui(() =>
                        {
                            if (!String.IsNullOrEmpty(selectItemIfYouWant))
                            {
                                var nameOfItem = Path.GetFileName(selectItemIfYouWant);

                                var i = 0;
                                var finded = -1;
                                foreach (var options in CloudBrowserVM.ActualFsEntriesView)
                                {
                                    if (options is FsEntryViewModel)
                                    {
                                        if (options.Name.ToLower().Equals(nameOfItem.ToLower()))
                                        {
                                            finded = i;
                                            break;
                                        }
                                        i++;
                                    }
                                }

                                // Unlike the root branch, a name that is not found falls back to
                                // showing the browsed directory in the selected content.
                                if (finded >= 0)
                                    CloudBrowserVM.SelectAnIndex(finded, true);
                                else
                                    loadActualBroswingItemInSelectedContent();
                            }

                        });
                    }
                    else
                    {
                        reportError();
                    }

                });
            }
        }

        public void RefreshLinks()
        {
            refreshFormattedLinks();
        }

        /// <summary>
        /// Starting a major load clears the failed flag. Passing false leaves the failed flag
        /// untouched, which is why callers pair it with setMajorLoadingFailed(false).
        /// </summary>
        private void setMajorLoading(bool isLoading)
        {
            CloudBrowserVM.IsContentLoading = isLoading;
            if (isLoading)
                CloudBrowserVM.IsContentLoadFailed = false;
        }
        /// <summary>
        /// Marking a failure also ends the loading state, so the two flags are never both set by
        /// these helpers.
        /// </summary>
        private void setMajorLoadingFailed(bool isLoadFailed)
        {
            CloudBrowserVM.IsContentLoadFailed = isLoadFailed;
            if (isLoadFailed)
                CloudBrowserVM.IsContentLoading = false;
        }
        /// <summary>
        /// The minor flag is independent of the major ones and tracks a background fetch.
        /// </summary>
        private void setMinorLoading(bool isLoading)
        {
            CloudBrowserVM.IsMinorContentLoading = isLoading;
        }

        private void setRefreshLoading(bool isLoading)
        {
            CloudBrowserVM.IsRefreshContentLoading = isLoading;
        }

        /// <summary>
        /// BeginInvoke queues the action and returns at once. Without a view model or dispatcher,
        /// this throws instead of running the action.
        /// </summary>
        public void RunOnGui(Action guiTask)
        {
            if (CloudBrowserVM != null && CloudBrowserVM.Dispatcher != null)
            {
                CloudBrowserVM.Dispatcher.BeginInvoke((Delegate) guiTask);
            }
            else
            {
                throw new InvalidOperationException("Dispatcher is not initialized for Cloud browser!");
            }
        }

        /// <summary>
        /// Invoke waits until the action finishes. When called from the dispatcher's own thread, it
        /// runs the action inline.
        /// </summary>
        public void RunOnGuiBlock(Action guiTask)
        {
            if (CloudBrowserVM != null && CloudBrowserVM.Dispatcher != null)
            {
                CloudBrowserVM.Dispatcher.Invoke((Delegate) guiTask);
            }
            else
            {
                throw new InvalidOperationException("Dispatcher is not initialized for Cloud browser!");
            }
        }

        /// <summary>
        /// Clearing isAlive first stops the background load from applying results while the objects
        /// below are torn down.
        /// </summary>
        public override void Dispose()
        {
            // Firs things first... Disable thumbnail worker to not cause deleted object accesses
            isAlive = false;

            try
            {
                // Any exception here ends only this step, and the rest of the teardown continues.
                foreach (var link in links)
                {
                    link.Value.SafeDispose();
                }
                links.Clear();
                formattedLinks.Clear();
            }
            catch (Exception e)
            {
            }

            CloudBrowserVM.ThumbnailWorker.Dispose();

            if (RmsModel != null)
            {
                try
                {
                    RmsModel.DrmInitStateChanged -= RmsModel_DrmInitStateChanged;
                }
                catch
                {
                }
            }

            try
            {
                HostTresorViewModel.PropertyChanged -= hostVm_PropertyChanged;
            }
            catch
            {
            }

            // The host reference is cleared only after its handler has been removed.
            HostTresorViewModel = null;

            CurrentUser = null;
            RmsModel = null;

            try
            {
                CloudBrowserVM.DisposeWindow?.Invoke();
            }
            catch
            {
            }


            // These handlers are detached before the refresh wait below.
            try
            {
                UploaderDownloader.DirectoryUploadProgressChanged -= UploaderDownloader_DirectoryUploadProgressChanged;
                UploaderDownloader.FileUploadProgressChanged -= UploaderDownloader_FileUploadProgressChanged;
                UploaderDownloader.FileUploadProblem -= UploaderDownloader_FileUploadProblem;
                UploaderDownloader.DirectoryUploadProblem -= UploaderDownloader_DirectoryUploadProblem;
                UploaderDownloader.DirectoryDownloadProblem -= UploaderDownloader_DirectoryDownloadProblem;

                UploaderDownloader.DirectoryUploadEnded -= UploaderDownloader_DirectoryUploadEnded;
                UploaderDownloader.FileUploadEnded -= UploaderDownloader_FileUploadEnded;
            }
            catch
            {
            }

            // Polls isRefreshing once per second and gives up after 11 sleeps, about 11 seconds,
            // while blocking the calling thread.
            int waitIsRefreshPeriod = 0;
            while (isRefreshing > 0)
            {
                waitIsRefreshPeriod++;
                Thread.Sleep(1000);

                if (waitIsRefreshPeriod > 10)
                    break;
            }

            // Image references are released before the cache is cleared.
            foreach (var item in thumbnailCache)
            {
                item.Value.BitmapImageSoure = null;
            }
            // DestroyAsync is started and not awaited.
            cbOperations?.DestroyAsync();

            thumbnailCache.Clear();

            globalCanRunProvider.SafeDispose(); globalCanRunProvider = null;

            // Walks the whole cached tree from the root.
            disposeAll(rootTreeItem);

            tresor = null;
        }

        /// <summary>
        /// Depth first, each node's item is disposed before its children. A node with a null Item
        /// stops the walk into its subtree.
        /// </summary>
        private void disposeAll(TreeItem<CloudModelItemData> actItem)
        {
            if (actItem != null)
            {
                if (actItem.Item != null)
                {
                    actItem.Item.SafeDispose();

                    if (actItem.Children != null)
                    {
                        foreach (var item in actItem.Children)
                        {
                            if (item != null)
                                disposeAll(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the sync and file-sync handlers. The tresor handler is removed without a null
        /// check, so tresor must still be set when this runs.
        /// </summary>
        public override void BeforeStopEverything()
        {
            isAlive = false;

            if (syncHandler != null)
            {
                try
                {
                    syncHandler.FileSystemWatcherEventFired -= SyncHandler_FileSystemWatcherEventFired;
                }
                catch
                {
                }
            }

            tresor.FileSyncFinished -= Tresor_FileSyncFinished;
        }

        /// <summary>
        /// Avoids starting a refresh after disposal has begun.
        /// </summary>
        private void refreshIfAlive()
        {
            if (!isAlive)
                return;

            refreshCurrentDirectory(false);
        }

        /// <summary>
        /// An async void method, so callers cannot await it or catch its exceptions. The order is:
        /// validate the name and full path length, reject a name already present in the current
        /// directory, show a placeholder, create the folder remotely, then refresh.
        /// </summary>
        private async void createNewFolder()
        {
            string newName = await getNewFolderName();
            if (!checkFolderName(newName))
                return;

            // Complete remote rel path
            var complPath = Path.Combine(actualBrowsingItem.Item.NameAndRelPath, newName);
            if (!checkPathLength(complPath))
                return;

            if (isNameUsedInCurrentDirectory(newName))
            {
                CurrentUser.Global.Log(true, "Create folder failed. File or dir with this name already exist.", WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, null);
                // Because the async lambda returns at its first await, Invoke does not wait for
                // the dialog to be closed.
                RunOnGuiBlock(async () =>
                {
                    await MessageBoxShows.ShowUnknownErrorDialogAsync(Properties.Resources.CloudBrowser_ErrorPanel_FileOrDirectoryAlreadyExists, Properties.Resources.MessageBox_OK, MessageBoxIconTypes.Error, false, "");
                });

                return;
            }

            // The placeholder appears before the remote call. The diff in checkDifference… never
            // removes placeholders.
            addPlaceholderToList(complPath, FileType.Directory);

            await this.DoTaskAsync(() =>
            {
                // The parent path is read from actualBrowsingItem when the task runs, not from
                // complPath.
                var res = UploaderDownloader.CloudOperations.CreateDirectory(newName, actualBrowsingItem.Item.NameAndRelPath, null);

                if (res.IsError)
                {
                    CurrentUser.Global.Log(true, "ID457lds Create folder failed: " + res.ErrorString, WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, res);
                }
                else
                {
                    CurrentUser.Global.Log(Smart.Format(Properties.Resources.Logging_LogMessage_CreatedCloudFolder, complPath), WinguiErrorCodes.CloudBrowserInfo);
                }

            }, () =>
            {
                // The refresh runs after the create finishes, whether it succeeded or failed.
                refreshCurrentDirectory(false);
            });

        }
    }
}
