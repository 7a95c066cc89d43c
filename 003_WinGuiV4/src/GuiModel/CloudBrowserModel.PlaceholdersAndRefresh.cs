/*
 * Keeps the cloud browser's in-memory tree of CloudModelItemData in step with the cloud core and
 * the view: it validates new folder names, adds, removes and promotes placeholder entries,
 * converts tree items into view models, and refreshes the directory being browsed. A refresh runs
 * from Refresh through checkAndRefreshCloudBrowser, a throttled refresh of the whole cloud, to
 * refreshCurrentDirectory, which reads the child names from the core, builds a new child set and
 * either replaces the shown items or applies only the difference. The integer flags isRefreshing
 * and refreshingCloudBrowser are shared with Interlocked as guards against re-entry, and
 * rootTreeItem and actualBrowsingItem anchor the tree. configMountedInfo fills IsMounted and
 * MountedPath, which checkSelectiveSyncIgnore reads later.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Microsoft.Win32;
using SmartFormat;
using SmartFormat.Core.Extensions;
using SmartFormat.Core.Formatting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Threading;
using WinGuiV4.Properties;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.Timed;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;
using WinGuiV4.Windows.SelectedContents;

namespace WinGuiV4.GuiModel
{
    internal partial class CloudBrowserModel : DestroyableTaskGuard, ISelectedContentHost
    {
        #region Validate a new name
        /// <summary>
        /// Null or empty names are rejected without a dialog. A name ending in a dot, or containing
        /// any character from Path.GetInvalidFileNameChars, shows an error dialog and returns
        /// false. For example "Report." and "a/b" are both rejected, and "Report" passes.
        /// </summary>
        bool checkFolderName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            if (name.EndsWith("."))
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.FolderName_EndsWithADotCharacter, Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                return false;
            }

            // Path separators are in the invalid file-name set, so a single name cannot carry a
            // sub-path.
            if (name.Any(x => Path.GetInvalidFileNameChars().Contains(x)))
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.NewTresor_PathcontainsInvalidChars,
                    Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Path.GetFullPath is used here only as a length probe, and its result is discarded. Only
        /// PathTooLongException is caught, so any other exception GetFullPath throws reaches the
        /// caller.
        /// </summary>
        bool checkPathLength(string path)
        {
            try
            {
                System.IO.Path.GetFullPath(path);
                return true;
            }
            catch (PathTooLongException)//HACK to filter invalid new folder names
            {
                MessageBoxShows.ShowUnknownErrorDialog(Resources.NewTresor_PathTooLong, Resources.MessageBox_OK, MessageBoxIconTypes.Error, false);
                return false;
            }
        }

        #endregion

        #region MiniFunctions
        /// <summary>
        /// Caches the mount state of the given tresor in IsMounted and MountedPath. It returns
        /// early when currentUser is null, or when the model is no longer alive and forced is
        /// false. MountedPath is only written while the tresor is mounted, so an earlier value
        /// remains after an unmount. A core error is logged twice, to the general log and to the
        /// core-error log, while other exceptions are logged once; nothing is rethrown.
        /// </summary>
        private async Task configMountedInfo(UserSpecificObjects currentUser, IRuntimeId tresorId, bool forced = false)
        {
            TresorModel tresTemp = CurrentUser.TresorHolder.TresorDict[tresorId];
            if (currentUser == null || !isAlive && !forced)
                return;

            try
            {
                IsMounted = await tresTemp.IsMounted;
                if (IsMounted)
                {
                    MountedPath = await tresTemp.GetMountPath();
                }
            }
            catch (IGarrimexError e)
            {
                currentUser.Global.Log(true, "Core failed when getting from tresTemp. Reason: " + e.ErrorString,
                    WinguiErrorCodes.LocalError, LogSeverity.Error, e);
                currentUser.Global.LogACoreError(e);
            }
            catch (Exception e)
            {
                currentUser.Global.Log(true, "Failed when getting from tresTemp id.", e,
                    WinguiErrorCodes.LocalError, LogSeverity.Error);
            }
        }

        /// <summary>
        /// Only an FsFileViewModel counts as a file; any other entry is queried as a directory.
        /// </summary>
        private bool? checkSelectiveSyncIgnore(FsEntryViewModel fsEntry)
        {
            return checkSelectiveSyncIgnore(fsEntry.RelPath, fsEntry is FsFileViewModel);
        }

        /// <summary>
        /// Returns a tri-state answer. It gives null when not mounted or when the query fails, true
        /// when the mount directory is missing (treated as ignored), and otherwise the sync
        /// filter's answer. It relies on IsMounted and MountedPath having been set by
        /// configMountedInfo.
        /// </summary>
        private bool? checkSelectiveSyncIgnore(string relPath, bool isFile)
        {
            if (!IsMounted)
                return null;

            try
            {
                // The using block disposes the controller on every exit, including the early
                // return for a missing mount directory.
                using (IControllerTransactions controller = tresor.GetControllerSlow())
                {
                    // If probing the mount directory throws, the exception is swallowed and the
                    // code goes on to ask the sync filter.
                    try
                    {
                        if (!Directory.Exists(MountedPath))
                            return true;
                    }
                    catch
                    {
                    }

                    bool isIgnored = false;
                    controller.IsIgnoredBySyncFilter(relPath, isFile, out isIgnored);
                    return isIgnored;
                }
            }
            catch (IGarrimexError e)
            {
                CurrentUser.Global.Log(true, "Failed to get controller or determine if file or dir is ignored by sync filter! " + e.ErrorString,
                    WinguiErrorCodes.SyncError, LogSeverity.Error, e);
                return null;
            }
            catch (Exception e)
            {
                CurrentUser.Global.Log(true, "Failed to get controller or determine if file or dir is ignored by sync filter!", e,
                    WinguiErrorCodes.SyncError, LogSeverity.Error);
                return null;
            }
        }

        /// <summary>
        /// Adds one placeholder under the tree item of its parent path, creating that parent's
        /// Children set if needed. For example "docs/a.txt" goes under "docs" with the name
        /// "a.txt". Only FileType.File and FileType.Directory produce an item. If a sibling with
        /// the same name already exists, whether placeholder or real, nothing is added. Any
        /// exception, including from a parent that is not found, is swallowed.
        /// </summary>
        private void addPlaceholderToList(string nameAndRelPath, FileType fileType)
        {
            var dirOfNewPlaceholder = searchForTreeItem(Path.GetDirectoryName(nameAndRelPath));
            try
            {
                if (dirOfNewPlaceholder.Children == null)
                {
                    dirOfNewPlaceholder.Children = new HashSet<TreeItem<CloudModelItemData>>();
                }
                var name = Path.GetFileName(nameAndRelPath);
                CloudModelItemData newItem = null;
                if (fileType == FileType.Directory)
                    newItem = new CloudModelDirectoryData(nameAndRelPath, name) { IsPlaceholder = true };
                else if (fileType == FileType.File)
                    newItem = new CloudModelFileData(nameAndRelPath, name) { IsPlaceholder = true };

                if (newItem != null)
                {
                    if (dirOfNewPlaceholder.Children.Any(x => x.Item.Name == newItem.Name))
                    {
                        return;
                    }
                    var newItemTreeItem = new TreeItem<CloudModelItemData>(newItem, dirOfNewPlaceholder);
                    dirOfNewPlaceholder.Children.Add(newItemTreeItem);
                    // Only the new item is pushed to the UI as an addition, so the list is not
                    // rebuilt.
                    updateUIWithDifference(dirOfNewPlaceholder, new[] { newItemTreeItem });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Batch variant: fullPaths and relPaths are parallel arrays read at the same index. Each
        /// entry's kind comes from the local disk through Directory.Exists on its full path, and it
        /// defaults to file when the check fails. All entries go under the single directory found
        /// at targetRelPath.
        /// </summary>
        private void addPlaceholdersToList(string[] fullPaths, string[] relPaths, string targetRelPath)
        {
            try
            {
                var parentDir = searchForTreeItem(rootTreeItem, targetRelPath);
                if (parentDir != null)
                {
                    // A directory that already holds more than 1000 children is left unchanged.
                    if (parentDir.Children.Count > 1000)
                        return;
                    var toUpdate = new HashSet<TreeItem<CloudModelItemData>>();
                    for (int i = 0; i < relPaths.Length; i++)
                    {
                        if (parentDir.Children == null)
                        {
                            parentDir.Children = new HashSet<TreeItem<CloudModelItemData>>();
                        }
                        var relPath = relPaths[i];
                        var fullPath = fullPaths[i];

                        var isDir = false;
                        try
                        {
                            isDir = Directory.Exists(fullPath);
                        }
                        catch
                        {
                        }

                        try
                        {
                            var name = Path.GetFileName(relPath);
                            // If the name is already present nothing is duplicated. When the
                            // existing entry is a file, its date and size are marked invalid so
                            // they are loaded again.
                            if (parentDir.Children.Any(x => x.Item.Name == name))
                            {
                                TreeItem<CloudModelItemData> treeItem = parentDir.Children.FirstOrDefault(x => x.Item.Name == name);
                                if (treeItem?.Item is CloudModelFileData)
                                    ((CloudModelFileData)treeItem.Item).IsDateAndSizeInvalidated = true;
                                continue;
                            }

                            CloudModelItemData newItem;
                            if (isDir)
                            {
                                newItem = new CloudModelDirectoryData(relPath, name) { IsPlaceholder = true };
                            }
                            else
                            {
                                newItem = new CloudModelFileData(relPath, name) { IsPlaceholder = true };
                            }
                            var newItemTreeItem = new TreeItem<CloudModelItemData>(newItem, parentDir);
                            // toUpdate collects only the newly created items, so one difference
                            // update follows the loop. An exception skips only the current entry.
                            toUpdate.Add(newItemTreeItem);
                            parentDir.Children.Add(newItemTreeItem);
                        }
                        catch
                        {
                        }
                    }
                    // This runs even when toUpdate is empty, for example when every name already
                    // existed.
                    updateUIWithDifference(parentDir, toUpdate);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Empty, whitespace and root paths ("/" or "\\") are ignored because the root has no
        /// parent to remove it from. Only a child still flagged IsPlaceholder is removed, so a real
        /// entry with the same name stays. The name match uses string.Equals, which is ordinal and
        /// case-sensitive.
        /// </summary>
        private void removePlaceholder(string nameAndRelPath)
        {
            if (string.IsNullOrWhiteSpace(nameAndRelPath) || nameAndRelPath == "/" || nameAndRelPath == "\\")
                return;
            try
            {
                var dirOfPlaceholder = searchForTreeItem(Path.GetDirectoryName(nameAndRelPath));
                if (dirOfPlaceholder.Children == null)
                    return;
                var name = Path.GetFileName(nameAndRelPath);
                var placeholderTreeItem = dirOfPlaceholder.Children.FirstOrDefault(x => x.Item.IsPlaceholder && string.Equals(x.Item.Name, name));
                if (placeholderTreeItem != null)
                {
                    dirOfPlaceholder.Children.Remove(placeholderTreeItem);
                    updateUIWithDifference(dirOfPlaceholder, null, new[] { placeholderTreeItem });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same lookup as removePlaceholder. Instead of removing the entry, it clears
        /// IsPlaceholder in place and asks the UI to redraw just that item, so the entry keeps its
        /// position and identity.
        /// </summary>
        private void switchPlaceholderToReal(string nameAndRelPath)
        {
            if (string.IsNullOrWhiteSpace(nameAndRelPath) || nameAndRelPath == "/" || nameAndRelPath == "\\")
                return;
            try
            {
                var dirOfPlaceholder = searchForTreeItem(Path.GetDirectoryName(nameAndRelPath));
                if (dirOfPlaceholder.Children == null)
                    return;
                var name = Path.GetFileName(nameAndRelPath);
                var placeholderTreeItem = dirOfPlaceholder.Children.FirstOrDefault(x => x.Item.IsPlaceholder && string.Equals(x.Item.Name, name));
                if (placeholderTreeItem != null)
                {
                    placeholderTreeItem.Item.IsPlaceholder = false;
                    changePlaceholderModeInUI(dirOfPlaceholder, placeholderTreeItem);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unwraps tree items into their data. A null set stays null rather than becoming an empty
        /// list.
        /// </summary>
        private List<FsEntryViewModel> convertCloudModelItemsToGuiItems(IEnumerable<TreeItem<CloudModelItemData>> set)
        {
            if (set == null)
                return null;
            return (convertCloudModelItemsToGuiItems(set.Select(x => x.Item).ToList()));
        }

        /// <summary>
        /// Lazy icon loading is chosen for the whole list at once. With 1001 entries every item
        /// loads its icon lazily, and with 1000 none does.
        /// </summary>
        private List<FsEntryViewModel> convertCloudModelItemsToGuiItems(List<CloudModelItemData> list)
        {
            if (list == null)
                return null;
            var toRet = new List<FsEntryViewModel>();
            foreach (var x in list)
            {
                var newItem = convertOne(x, list.Count > 1000);
                if (newItem != null)
                    toRet.Add(newItem);
            }
            return toRet;
        }

        /// <summary>
        /// A file gets the live-link permission, the placeholder flag and a DRM flag; the DRM flag
        /// is true only when RMS is enabled and the name is subject to DRM. Only a directory that
        /// is not a placeholder gets link information. Any other FileType yields null, which
        /// convertCloudModelItemsToGuiItems drops.
        /// </summary>
        private FsEntryViewModel convertOne(CloudModelItemData data, bool useLazyIconLoad)
        {
            if (data.FileType == FileType.File)
            {
                return new FsFileViewModel(CloudBrowserVM, data.Name, data.NameAndRelPath, useLazyIconLoad)
                {
                    CanCreateLiveLink = CurrentUser.Global.CloudInfo.IsAllowedToCreateLiveLinks,
                    IsPlaceholder = data.IsPlaceholder,
                    IsRmsDocument = HostTresorViewModel.IsRmsEnabled && cbOperations.CloudBrowser.IsFileSubjectToDrm(data.Name),
                };
            }
            if (data.FileType == FileType.Directory)
            {
                var newFolder = new FsDirectoryViewModel(CloudBrowserVM, data.Name, data.NameAndRelPath)
                {
                    IsPlaceholder = data.IsPlaceholder
                };
                if (!data.IsPlaceholder)
                    fillFolderWithLinkInfo(newFolder);
                return newFolder;
            }
            return null;
        }

        /// <summary>
        /// Matches the folder against formattedLinks by relative path. On a match, the link fields
        /// come from the tuple's second item and the id from its first. Without a match, every link
        /// field is reset to empty defaults. When formattedLinks is null the folder is left as it
        /// is. An exception part way through can leave some fields set, because it is swallowed.
        /// </summary>
        private void fillFolderWithLinkInfo(FsDirectoryViewModel dir)
        {
            try
            {
                if (formattedLinks != null)
                {
                    if (formattedLinks.Any(x => CommonUtils.RelPathEquals(x.Key, dir.RelPath)))
                    {
                        var foundLink = formattedLinks.First(x => CommonUtils.RelPathEquals(x.Key, dir.RelPath));
                        var coreLink = foundLink.Value.Item2;
                        dir.HasLink = true;
                        dir.LinkCreationDate = coreLink.CreationDate;
                        dir.LinkCreatorEmail = coreLink.CreatorEmail;
                        dir.LinkCreatorFirstName = coreLink.CreatorFirstName;
                        dir.LinkCreatorLastName = coreLink.CreatorLastName;
                        dir.LinkExpirationDate = coreLink.ExpirationDate;
                        dir.LinkHasExpiration = coreLink.HasExpirationDate;
                        dir.LinkHasPassword = coreLink.IsPasswordProtected;
                        dir.LinkUrl = coreLink.Url.ToStringFromSecureString();
                        dir.LinkId = foundLink.Value.Item1;
                    }
                    else
                    {
                        dir.HasLink = false;
                        dir.LinkCreationDate = DateTime.MinValue;
                        dir.LinkCreatorEmail = "";
                        dir.LinkCreatorFirstName = "";
                        dir.LinkCreatorLastName = "";
                        dir.LinkExpirationDate = DateTime.MinValue;
                        dir.LinkHasExpiration = false;
                        dir.LinkHasPassword = false;
                        dir.LinkUrl = "";
                        dir.LinkId = null;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a background task that refreshes the current directory every 3 seconds until
        /// forTime has passed or the model dies. forTime defaults to 120 seconds, which gives about
        /// 40 refreshes. The time check comes after each sleep, so at least one refresh runs while
        /// the model is alive. Time.GetTime is compared against TotalMilliseconds, so elapsed time
        /// is measured in milliseconds.
        /// </summary>
        private void updateWhileOpen(TimeSpan? forTime = null)
        {
            if (forTime == null)
            {
                forTime = TimeSpan.FromSeconds(120);
            }

            var start = Time.GetTime();
            DoTaskAsync(() =>
                {
                    while (isAlive)
                    {
                        refreshCurrentDirectory();
                        Thread.Sleep(3000);
                        if (Time.GetTime() - start > forTime.Value.TotalMilliseconds)
                            return;
                    }
                }
            );
        }

        /// <summary>
        /// Depth-first search that returns the data of the first node whose path matches under
        /// RelPathEquals. ToArray snapshots each child set, so changes made during the walk do not
        /// break enumeration.
        /// </summary>
        private CloudModelItemData searchForIt(TreeItem<CloudModelItemData> searchRoot, string nameAndRelPath)
        {
            if (CommonUtils.RelPathEquals(searchRoot.Item.NameAndRelPath, nameAndRelPath))
            {
                return searchRoot.Item;
            }

            if (searchRoot.Children != null)
            {
                foreach (var treeItem in searchRoot.Children.ToArray())
                {
                    var found = searchForIt(treeItem, nameAndRelPath);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Same walk as searchForIt, but it returns the tree node itself so callers can edit its
        /// Children.
        /// </summary>
        private TreeItem<CloudModelItemData> searchForTreeItem(TreeItem<CloudModelItemData> searchRoot, string nameAndRelPath)
        {
            if (CommonUtils.RelPathEquals(searchRoot.Item.NameAndRelPath, nameAndRelPath))
            {
                return searchRoot;
            }

            if (searchRoot.Children != null)
            {
                foreach (var treeItem in searchRoot.Children.ToArray())
                {
                    var found = searchForTreeItem(treeItem, nameAndRelPath);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The search always starts at rootTreeItem. For a top-level entry such as "a.txt",
        /// Path.GetDirectoryName gives "". That is the same empty path
        /// loadActualBroswingItemInSelectedContent treats as the tresor root.
        /// </summary>
        private TreeItem<CloudModelItemData> searchForTreeItem(string nameAndRelPath)
        {
            return searchForTreeItem(rootTreeItem, nameAndRelPath);
        }

        /// <summary>
        /// CompareExchange sets isRefreshing to 1 only when it was 0, so a concurrent call returns
        /// at once. The finally block clears the loading indicator and the flag on every exit,
        /// including the early returns. With forceReloadAllItems, the whole cloud is refreshed
        /// first; an error there is only logged, and the shown items are then replaced rather than
        /// diffed.
        /// </summary>
        private void refreshCurrentDirectory(bool forceReloadAllItems = false)
        {
            if (!isAlive)
                return;
            if (Interlocked.CompareExchange(ref isRefreshing, 1, 0) == 1)
                return;
            setRefreshLoading(true);

            try
            {
                if (forceReloadAllItems)
                {
                    IGarrimexError e = UploaderDownloader.CloudOperations.RefreshCloudBrowser();
                    if (e.IsError)
                    {
                        CurrentUser.Global.Log(true, "Failed to refresh cloud browser when refreshing current directory! " + e.ErrorString,
                            WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, e);
                    }
                }

                // The browsed item is captured once, so the result is applied to the directory
                // that was current when the refresh started even if navigation changes it
                // meanwhile.
                var original = actualBrowsingItem;
                var item = original.Item as CloudModelDirectoryData;
                if (item != null)
                {
                    IDirectoryTransactions dir = item.Directory;
                    if (dir == null)
                        return;
                    // Without a provider, or when it refuses, the directory is not refreshed.
                    if (GlobalCanRunProvider == null || !GlobalCanRunProvider.CanRun() || dir == null)
                        return;

                    try
                    {
                        var refresh = UploaderDownloader.CloudOperations.RefreshDirectory(dir);
                        if ((refresh == null || refresh.IsError))
                        {
                            // When the core reports that the current directory no longer exists,
                            // the browser reloads the root ("") instead of logging. Other errors
                            // are logged, and a null result returns without a log.
                            if (refresh != null && refresh.ErrorString.ToGarrimexErrorCode() ==
                                GarrimexErrorCode.CurrentDirectoryDoesntExist) //Quick patch
                            {
                                LoadDirContentToVm("", true, false);
                            }
                            else if(refresh != null)
                            {
                                CurrentUser.Global.Log(true, "Failed to refresh directory when refreshing cloud browser! " + refresh.ErrorString,
                                    WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, refresh);
                            }
                            return;
                        }
                        
                        // Child names and their path types are read under the directory's read
                        // lock.
                        var numeratePath = dir.ReadLockAction((IConstDirectory rl) => rl.GetChildrenNames());

                        var convertedList = convertCoreDirListToMyDirList(numeratePath, original);
                        if (forceReloadAllItems)
                            updateUiWithClearAndAddItems(original, convertedList);
                        else
                            checkDifferenceAndUpdateUIWithDifferenceAndUpdateOriginalBrowsedWithDifference(original,
                                convertedList);
                    }
                    catch (IGarrimexError e)
                    {
                        if (CurrentUser != null && CurrentUser.Global != null)
                            CurrentUser.Global.Log(true, "Failed to refresh dir! " + e.ErrorString,
                                WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, e);
                    }
                    catch (Exception e)
                    {
                        if (CurrentUser != null && CurrentUser.Global != null)
                            CurrentUser.Global.Log(true, "Failed to refresh dir!", e,
                                WinguiErrorCodes.CloudBrowserError, LogSeverity.Error);
                    }
                }
            }
            finally
            {
                setRefreshLoading(false);
                Interlocked.Exchange(ref isRefreshing, 0);
            }
        }

        /// <summary>
        /// Refreshes the whole cloud, throttled. It is skipped while a directory refresh runs,
        /// guarded against re-entry through refreshingCloudBrowser, and runs only when more than
        /// refreshInterval has passed since lastRefreshTime. For example, with an interval of 10000
        /// and a last refresh at 50000, a call at 59000 is skipped and one at 60001 runs.
        /// lastRefreshTime is set before the call, so a failed refresh still waits a full interval.
        /// Thumbnails are updated only after a successful refresh.
        /// </summary>
        private void checkAndRefreshCloudBrowser()
        {
            if (isRefreshing != 0)
                return;
            try
            {
                if (Interlocked.CompareExchange(ref refreshingCloudBrowser, 1, 0) != 0)
                    return;
                if (Time.GetTime() - refreshInterval > lastRefreshTime)
                {
                    lastRefreshTime = Time.GetTime();

                    try
                    {
                        var f = UploaderDownloader.CloudOperations.RefreshCloudBrowser();
                        if (f.IsError)
                            CurrentUser.Global.Log(true,
                                "Failed to refresh cloud browser when refreshing current directory! " + f.ErrorString,
                                WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, f);
                        else
                        {
                            updateThumbnails(true);
                        }
                    }
                    catch (IGarrimexError e)
                    {
                        CurrentUser.Global.Log(true,
                            "Failed to refresh cloud browser when refreshing current directory! " + e.ErrorString,
                            WinguiErrorCodes.CloudBrowserError, LogSeverity.Error, e);
                    }
                    catch (Exception e)
                    {
                        CurrentUser.Global.Log(true, "Failed to refresh cloud browser when refreshing current directory!",
                            e, WinguiErrorCodes.CloudBrowserError, LogSeverity.Error);
                    }

                }
            }
            finally
            {
                Interlocked.Exchange(ref refreshingCloudBrowser, 0);
            }
        }

        /// <summary>
        /// The cloud refresh is always attempted. The directory refresh runs only when the current
        /// item's loaded children are at most refreshItemCountLimit, so a directory with null
        /// Children is not refreshed here. After that, the details of the selected file, if one is
        /// selected, are loaded again.
        /// </summary>
        public override void Refresh()
        {
                checkAndRefreshCloudBrowser();

            if (actualBrowsingItem != null && actualBrowsingItem.Children != null && actualBrowsingItem.Children.Count <= refreshItemCountLimit)
            {
                refreshCurrentDirectory();

                if (isAlive && CloudBrowserVM.MySelectedItem is FsFileViewModel)
                {
                    loadFileInfo(CloudBrowserVM.MySelectedItem as FsFileViewModel);
                }
            }
        }

        /// <summary>
        /// A background loop for as long as the current directory shows no children. It holds
        /// isRefreshing at 1 between attempts so other refresh paths skip, and releases it only
        /// around its own Refresh call. It waits refreshItemCountLimit milliseconds before each try
        /// and stops after 41 tries. The flag is set back to 0 at the end.
        /// </summary>
        public void HackPushRefreshRate()
        {
            Task.Run(()=>
            {
                Interlocked.Exchange(ref isRefreshing, 1);
                var i = 0;
                while ((actualBrowsingItem.Children?.Count ?? 0) == 0)
                {
                    i++;
                    Thread.Sleep(refreshItemCountLimit);
                    Interlocked.Exchange(ref isRefreshing, 0);
                    Refresh();
                    Interlocked.Exchange(ref isRefreshing, 1);
                    if (i > 40)
                        break;
                }
                Interlocked.Exchange(ref isRefreshing, 0);
            });
        }

        /// <summary>
        /// Loads the root directory's content into the view model.
        /// </summary>
        public void PreLoad()
        {
            LoadDirContentToVm("", true, true);
        }

        /// <summary>
        /// Builds a fresh child set for parent. Each child's path is Path.Combine of the parent's
        /// path and the child name, for example "docs" and "a.txt" give "docs\a.txt" on Windows. At
        /// the root, a directory with the one reserved name below is skipped, compared
        /// case-insensitively; the same name deeper in the tree is kept. Path types other than file
        /// and directory are dropped, and a null parent or null cont returns null.
        /// </summary>
        private HashSet<TreeItem<CloudModelItemData>> convertCoreDirListToMyDirList(IEnumerable<Tuple<string, PathType>> cont, TreeItem<CloudModelItemData> parent)
        {
            if (parent == null)
            {
                return null;
            }
            var toRet = new HashSet<TreeItem<CloudModelItemData>>();
            if (cont == null)
                return null;

            foreach (var child in cont)
            {
                if (child.Item2 == PathType.File)
                {
                    toRet.Add(new TreeItem<CloudModelItemData>(new CloudModelFileData(Path.Combine(parent.Item.NameAndRelPath, child.Item1), child.Item1), parent, null));
                }
                else if (child.Item2 == PathType.Directory)
                {
                    if (parent.IsRoot == false || !child.Item1.ToLower().Equals(@".zenlavo"))
                    {
                        toRet.Add(new TreeItem<CloudModelItemData>(new CloudModelDirectoryData(Path.Combine(parent.Item.NameAndRelPath, child.Item1), child.Item1), parent, null));
                    }
                }
            }

            return toRet;
        }

        /// <summary>
        /// Returns the chain of ancestor paths starting at the root. For example "a/b/c" gives "",
        /// "a", "a/b" and "a/b/c". Both kinds of slash split segments, empty segments are dropped,
        /// and '/' joins the prefixes. Each entry extends the previous prefix, and the empty first
        /// entry keeps a leading slash out.
        /// </summary>
        private static string[] getParentsRelPathList(string dirRelPath)
        {
            var list = new List<string>();
            list.Add("");
            dirRelPath = CommonUtils.FrontFixPath(CommonUtils.BackFixPath(dirRelPath));
            var strings = dirRelPath.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strings.Length; i++)
            {
                list.Add(list[i] + (list[i] == "" ? "" : "/") + strings[i]);
            }
            return list.ToArray();
        }


        /// <summary>
        /// Does nothing while the host shows recents, contacts, encrypted links or pending items.
        /// At the root ("") it shows the tresor panel bound to HostTresorViewModel. Otherwise it
        /// shows a directory panel bound to a newly converted view model without lazy icon loading.
        /// </summary>
        private void loadActualBroswingItemInSelectedContent()
        {
            if (HostTresorViewModel?.Host?.Host != null)
            {
                if (HostTresorViewModel.Host.Host.RecentsSelected
                    || HostTresorViewModel.Host.Host.ContactsSelected
                    || HostTresorViewModel.Host.Host.EncryptedLinksSelected
                    || HostTresorViewModel.Host.Host.PendingSelected)
                    return;
            }


            if (actualBrowsingItem.Item.NameAndRelPath == "")
            {
                ContentSwitcher.ChangeSelected(new SelectedTresor() { DataContext = HostTresorViewModel });
                return;
            }

            ContentSwitcher.ChangeSelected(new SelectedDirectory() { DataContext = convertOne(actualBrowsingItem.Item, false) });
        }

        #endregion
    }

}
