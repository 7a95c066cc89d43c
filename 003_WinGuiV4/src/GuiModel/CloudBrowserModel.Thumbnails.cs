/*
 * Loads size, date and thumbnail data for the file entries of the cloud directory being browsed,
 * and records upload and download failures for the view. updateThumbnails walks the directory's
 * children on a background task, with loadingDir marking the directory being processed and a guard
 * that stops the pass once the model dies or the user browses elsewhere. For each file it resolves
 * a file transaction, refreshes the file header, then either reuses an entry from thumbnailCache
 * or reads the thumbnail and hands it to loadThumnailForFile. That method updates the view model
 * on the GUI thread and writes thumbnailCache, and cacheAndLoadThumbnailAndAll runs the same steps
 * for one path. The two problem handlers log errors and add at most one AdhocErrorFiles entry per
 * path.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using DotNetApiInterface;
using DotNetApiInterface.Enums;

using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.View;
using WinGuiV4.ViewModel;
using ThreadState = System.Threading.ThreadState;

#endregion

namespace WinGuiV4.GuiModel {
    internal partial class CloudBrowserModel : DestroyableTaskGuard, ISelectedContentHost {

        /// <summary>
        /// With ignoreLoadedThumbnail set to true, entries that already have HasLoadedFileInfo are
        /// processed again; with false they are skipped. The method returns at once, and the work
        /// runs in the task queued by DoTaskAsync.
        /// </summary>
        private void updateThumbnails(bool ignoreLoadedThumbnail)
        {
            if (this.actualBrowsingItem == null)
            {
                return;
            }

            // loadingDir equal to the browsed path means a pass for this directory is already
            // queued or running, so a second one is not started. It is set back to "-1" when a
            // pass ends normally, so a later call for the same directory runs again.
            if (CommonUtils.RelPathEquals(this.loadingDir, this.actualBrowsingItem.Item.NameAndRelPath))
            {
                return;
            }
            // Set on the calling thread before the task is queued, so a call made right after this
            // one already sees the marker.
            this.loadingDir = this.actualBrowsingItem.Item.NameAndRelPath;
            this.DoTaskAsync(() =>
            {
                // The guard is true only while the model is alive and the browsed directory still
                // equals loadingDir. Any exception, such as actualBrowsingItem having become null,
                // counts as false. A return taken because of the guard skips the final GUI block,
                // so loadingDir is not reset on that path.
                Func<bool> guard = () =>
                {
                    try
                    {
                        return this.isAlive && CommonUtils.RelPathEquals(this.loadingDir, this.actualBrowsingItem.Item.NameAndRelPath);
                    }
                    catch
                    {
                        return false;
                    }
                };

                // With nothing to walk, the marker is cleared on the GUI thread so the directory
                // can be loaded again later.
                if (this.actualBrowsingItem == null || this.actualBrowsingItem.Children == null)
                {
                    this.RunOnGui(() =>
                    {
                        this.loadingDir = "-1";
                    });
                    return;
                }

                // The children are copied into an array so the loop does not enumerate a
                // collection that may change while the task runs.
                var myChildren = this.actualBrowsingItem.Children.ToArray();

                try
                {
                    foreach (var child in myChildren)
                    {
                        if (child.Item.FileType == FileType.File)
                        {
                            // Finds the view-model entry for this child by relative path, working
                            // on a ToList copy of ActualFsEntries. Children with no matching entry
                            // are skipped.
                            var file = this.CloudBrowserVM.ActualFsEntries.ToList().FirstOrDefault(x => x is FsFileViewModel && CommonUtils.RelPathEquals(child.Item.NameAndRelPath, (x as FsFileViewModel).RelPath)) as FsFileViewModel;
                            if (file == null)
                            {
                                continue;
                            }

                            if (!ignoreLoadedThumbnail && file.HasLoadedFileInfo)
                            {
                                continue;
                            }

                            if (!guard())
                            {
                                return;
                            }
                            // fileTrans and err are filled by up to three lookups: the directory's
                            // own child, then the cloud by path, then the cloud again after a
                            // pause.
                            IFileTransactions fileTrans = null;
                            IGarrimexError err = null;

                            try
                            {
                                // Only a CloudModelDirectoryData has a Directory to ask. The
                                // continue statements inside this try skip the current child.
                                if (!(this.actualBrowsingItem.Item is CloudModelDirectoryData))
                                {
                                    continue;
                                }
                                if ((this.actualBrowsingItem.Item as CloudModelDirectoryData).Directory == null)
                                {
                                    continue;
                                }
                                err = (this.actualBrowsingItem.Item as CloudModelDirectoryData).Directory.GetLocalOrUnloadedChildFile(
                                    child.Item.Name,
                                    out fileTrans);
                            } catch (IGarrimexError terr)
                            {
                                // An IGarrimexError thrown as an exception is handled like a
                                // returned error. Any other exception skips the child.
                                err = terr;
                            }
                            catch (Exception)
                            {
                                continue;
                            }

                            if (!guard())
                            {
                                return;
                            }

                            // The local lookup failed or gave no transaction, so the file is
                            // requested by its full relative path.
                            if (err.IsError || fileTrans == null)
                            {
                                err = this.UploaderDownloader.CloudOperations.GetFile(child.Item.NameAndRelPath,
                                                                                      out fileTrans);
                            }

                            // Second attempt after a one-second sleep on the background thread.
                            // StoreFileNotFound and NotFoundInDatabase mark the entry as not
                            // existing; other errors are only logged at Debug level. If there is
                            // still no transaction, the child is skipped.
                            if (fileTrans == null)
                            {
                                Thread.Sleep(1000);
                                err = this.UploaderDownloader.CloudOperations.GetFile(child.Item.NameAndRelPath,
                                                                                      out fileTrans);
                                if (err.IsError)
                                {
                                    if (err.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.StoreFileNotFound || err.ErrorString.ToGarrimexErrorCode()==GarrimexErrorCode.NotFoundInDatabase)
                                    {
                                        file.IsNotExists = true;
                                    }
                                    else
                                    {
                                        this.CurrentUser.Global.Log(true, "Can't get file. " + err.ErrorString, WinguiErrorCodes.CloudBrowserError, LogSeverity.Debug, error: err);
                                    }
                                }
                                if (fileTrans == null)
                                {
                                    continue;
                                }
                            }

                            // Files that can have a thumbnail take this branch; the others only
                            // get size and date, in the else branch.
                            if (fileTrans.ReadLockAction(rl => rl.CanHaveThumbnail()))
                            {
                                AThumbnailMetadata src;
                                // Thumbnail, size and timestamp are read before the header refresh
                                // below. These earlier values are the ones passed on in the
                                // FileIsEmpty, success and other-error branches further down.
                                IGarrimexError errThumbnail = fileTrans.GetThumbnail(out src);
                                UInt64 size = fileTrans.ReadLockAction(rl => rl.GetFileSize());
                                DateTime lastModify = fileTrans.ReadLockAction(rl => rl.GetTimestamp());


                                bool refreshNeeded2;
                                // refreshNeeded2 reports whether the header had to be refreshed. A
                                // failed refresh skips the child and leaves its entry unchanged.
                                var refreshRes2 = this.UploaderDownloader.CloudOperations.RefreshFileHeaderIfNeeded(fileTrans, out refreshNeeded2);

                                if (!guard())
                                {
                                    return;
                                }
                                if (refreshRes2.IsError)
                                {
                                    continue;
                                }
                                // The cache is used only when no refresh was needed and the child
                                // is not a CloudModelFileData with IsDateAndSizeInvalidated set.
                                // After that, the flag is cleared even on a cache miss, so the
                                // next pass may use the cache.
                                if (!refreshNeeded2)
                                {
                                    if (!(child.Item is CloudModelFileData) || !(child.Item as CloudModelFileData).IsDateAndSizeInvalidated)
                                    {
                                        if (this.thumbnailCache.ContainsKey(child.Item.NameAndRelPath))
                                        {
                                            file.IsNotExists = false;
                                            this.loadThumbnailForFileFromCache(child.Item.NameAndRelPath, this.thumbnailCache[child.Item.NameAndRelPath]);
                                            continue;
                                        }
                                    }
                                    if (child.Item is CloudModelFileData)
                                    {
                                        (child.Item as CloudModelFileData).IsDateAndSizeInvalidated = false;
                                    }
                                }
                                // The header was not found, so it is refreshed with 0 and the
                                // thumbnail is read again. If that read still reports
                                // CannotFoundHeader, the header is refreshed once more with the
                                // version from GetVersion. Example: first read CannotFoundHeader,
                                // RefreshFileHeader(…, 0) succeeds, no cache entry, second read
                                // CannotFoundHeader, RefreshFileHeader(…, version) succeeds, third
                                // read succeeds, and src goes to loadThumnailForFile.
                                if (errThumbnail.IsError && errThumbnail.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.CannotFoundHeader)
                                {
                                    IGarrimexError errUpdate = this.UploaderDownloader.CloudOperations.RefreshFileHeader(fileTrans, 0);
                                    if (!guard())
                                    {
                                        return;
                                    }
                                    if (errUpdate.IsError)
                                    {
                                        continue;
                                    }
                                    // This cache check looks only at whether the key exists and at
                                    // the invalidation flag, not at refreshNeeded2.
                                    if (this.thumbnailCache.ContainsKey(child.Item.NameAndRelPath))
                                    {
                                        if (!(child.Item is CloudModelFileData) || !(child.Item as CloudModelFileData).IsDateAndSizeInvalidated)
                                        {
                                            file.IsNotExists = false;
                                            this.loadThumbnailForFileFromCache(child.Item.NameAndRelPath, this.thumbnailCache[child.Item.NameAndRelPath]);
                                            continue;
                                        }
                                    }
                                    if (child.Item is CloudModelFileData)
                                    {
                                        (child.Item as CloudModelFileData).IsDateAndSizeInvalidated = false;
                                    }

                                    // Size and timestamp are read again, because the refreshed
                                    // header may carry new values.
                                    var errThumbnailNew = fileTrans.GetThumbnail(out src);
                                    size = fileTrans.ReadLockAction(rl => rl.GetFileSize());
                                    lastModify = fileTrans.ReadLockAction(rl => rl.GetTimestamp());

                                    if (errThumbnailNew.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.CannotFoundHeader)
                                    {
                                        var errUpdate2 = this.UploaderDownloader.CloudOperations.RefreshFileHeader(fileTrans, fileTrans.ReadLockAction(rl => rl.GetVersion()));
                                        if (!guard())
                                        {
                                            return;
                                        }
                                        if (errUpdate2.IsError)
                                        {
                                            continue;
                                        }
                                        errThumbnailNew = fileTrans.GetThumbnail(out src);
                                        size = fileTrans.ReadLockAction(rl => rl.GetFileSize());
                                        lastModify = fileTrans.ReadLockAction(rl => rl.GetTimestamp());
                                        if (errThumbnailNew.IsError)
                                        {
                                            // A null thumbnail makes loadThumnailForFile fall back
                                            // to LoadFileBigFileImages.
                                            this.loadThumnailForFile(child.Item.NameAndRelPath, null, size, lastModify);
                                        }

                                    } else if (errThumbnailNew.IsError)
                                    {
                                        this.loadThumnailForFile(child.Item.NameAndRelPath, null, size, lastModify);
                                    }
                                    // Passes whatever src holds after the last GetThumbnail call
                                    // of this branch.
                                    this.loadThumnailForFile(child.Item.NameAndRelPath, src, size, lastModify);
                                    continue;
                                } else if (errThumbnail.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.FileIsEmpty)
                                {
                                    src = null;
                                } else if (!errThumbnail.IsError)
                                {
                                    // Success: the thumbnail that was read is shown and the child
                                    // is done.
                                    file.IsNotExists = false;
                                    this.loadThumnailForFile(child.Item.NameAndRelPath, src, size, lastModify);
                                    continue;
                                } else if (errThumbnail.IsError)
                                {
                                    // Any other error also goes on to the common tail without a
                                    // thumbnail.
                                    src = null;
                                }
                                if (!guard())
                                {
                                    return;
                                }
                                // Common tail for empty files and thumbnail errors: size and date
                                // are shown with the generic image. A NotFoundInDatabase error
                                // then sets the entry's IsNotExists flag to true.
                                file.IsNotExists = false;
                                this.loadThumnailForFile(child.Item.NameAndRelPath, src, size, lastModify);
                                if (errThumbnail.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.NotFoundInDatabase)
                                {
                                    file.IsNotExists = true;
                                }
                            }
                            else
                            {
                                // For files that cannot have a thumbnail, the cache check runs
                                // whenever no refresh was needed, even if the refresh call
                                // reported an error.
                                bool refreshNeeded;
                                var refreshRes = this.UploaderDownloader.CloudOperations.RefreshFileHeaderIfNeeded(fileTrans, out refreshNeeded);
                                if (!guard())
                                {
                                    return;
                                }

                                if (!refreshNeeded)
                                {
                                    if (!(child.Item is CloudModelFileData) || !(child.Item as CloudModelFileData).IsDateAndSizeInvalidated)
                                    {

                                        if (this.thumbnailCache.ContainsKey(child.Item.NameAndRelPath))
                                        {
                                            this.loadThumbnailForFileFromCache(child.Item.NameAndRelPath,
                                                                          this.thumbnailCache[child.Item.NameAndRelPath]);
                                            continue;
                                        }
                                    }
                                }

                                // After a successful refresh, size and date come from the
                                // transaction and the image comes from LoadFileBigFileImages
                                // through the null thumbnail. A NotFoundInDatabase error marks the
                                // entry as missing; other errors leave it as it was.
                                if (!refreshRes.IsError)
                                {
                                    file.IsNotExists = false;
                                    if (child.Item is CloudModelFileData)
                                    {
                                        (child.Item as CloudModelFileData).IsDateAndSizeInvalidated = false;
                                    }
                                    UInt64 size = fileTrans.ReadLockAction(rl => rl.GetFileSize());
                                    DateTime lastModify = fileTrans.ReadLockAction(rl => rl.GetTimestamp());
                                    this.loadThumnailForFile(child.Item.NameAndRelPath, null, size, lastModify);
                                } else if (refreshRes.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.NotFoundInDatabase)
                                {
                                    file.IsNotExists = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the loop for all remaining children. Control still reaches
                    // the final GUI block, and the log call is made only when the user and its
                    // Global object exist.
                    if (this.CurrentUser != null && this.CurrentUser.Global != null)
                    {
                        this.CurrentUser.Global.Log(true, "Failed to load thumbnails, exception!", ex, WinguiErrorCodes.CloudBrowserError, LogSeverity.Debug);
                    }
                }

                // Runs after a completed or aborted-by-exception pass: sorting is enabled again
                // and the list is re-sorted on the new sizes and dates, and the marker is reset so
                // a later call can start a new pass.
                this.RunOnGui(() =>
                {
                    this.CloudBrowserVM.CanBeSorted = true;
                    this.CloudBrowserVM.ReSort();
                    this.loadingDir = "-1";
                });
            });
        }

        /// <summary>
        /// Single-path version of the per-file steps in updateThumbnails, run on the calling
        /// thread, which can block it for the one-second retry and the cloud calls. It checks
        /// isAlive between steps but not whether the browsed directory changed. The path is
        /// normalised with FrontFixPath and then used both to find the entry and as the cache key.
        /// </summary>
        private void cacheAndLoadThumbnailAndAll(string nameAndRelPath)
        {
            nameAndRelPath = CommonUtils.FrontFixPath(nameAndRelPath);
            var file = this.CloudBrowserVM.ActualFsEntries.ToArray().FirstOrDefault(x => x is FsFileViewModel && CommonUtils.RelPathEquals(nameAndRelPath, (x as FsFileViewModel).RelPath)) as FsFileViewModel;
            if (file == null)
            {
                return;
            }

            IFileTransactions fileTrans = null;
            IGarrimexError err;
            try
            {
                if (!this.isAlive)
                {
                    return;
                }
                if (!(this.actualBrowsingItem.Item is CloudModelDirectoryData))
                {
                    return;
                }
                if ((this.actualBrowsingItem.Item as CloudModelDirectoryData).Directory == null)
                {
                    return;
                }
                // Looks the file up by its file name alone, as a child of the directory being
                // browsed.
                err =
                    (this.actualBrowsingItem.Item as CloudModelDirectoryData).Directory.GetLocalOrUnloadedChildFile(
                        System.IO.Path.GetFileName(nameAndRelPath), out fileTrans);
            } catch (IGarrimexError terr)
            {
                err = terr;
            }
            catch (Exception)
            {
                return;
            }

            if (err.IsError || fileTrans == null)
            {
                if (!this.isAlive)
                {
                    return;
                }
                err = this.UploaderDownloader.CloudOperations.GetFile(nameAndRelPath, out fileTrans);
            }

            // Same retry after one second as in updateThumbnails, but every error is logged and
            // IsNotExists is not changed.
            if (fileTrans == null)
            {
                Thread.Sleep(1000);
                if (!this.isAlive)
                {
                    return;
                }
                err = this.UploaderDownloader.CloudOperations.GetFile(nameAndRelPath, out fileTrans);
                if (err.IsError)
                {
                    this.CurrentUser.Global.Log(true, "Can't get file. " + err.ErrorString, WinguiErrorCodes.CloudBrowserError, LogSeverity.Debug, error: err);
                }
                if (fileTrans == null)
                {
                    return;
                }
            }

            if (!this.isAlive)
            {
                return;
            }

            bool refreshNeeded2;
            var refreshRes2 = this.UploaderDownloader.CloudOperations.RefreshFileHeaderIfNeeded(fileTrans, out refreshNeeded2);

            if (refreshRes2.IsError)
            {
                return;

            }
            // Unlike updateThumbnails, IsDateAndSizeInvalidated is not checked, so a cache hit is
            // taken whenever no refresh was needed and the key exists.
            if (!refreshNeeded2 && this.thumbnailCache.ContainsKey(nameAndRelPath))
            {
                this.loadThumbnailForFileFromCache(nameAndRelPath, this.thumbnailCache[nameAndRelPath]);
                return;
            }
            AThumbnailMetadata src;
            IGarrimexError errThumbnail;
            UInt64 size;
            DateTime lastModify;

            if (fileTrans.ReadLockAction(rl => rl.CanHaveThumbnail()))
            {
                errThumbnail = fileTrans.GetThumbnail(out src);
                size = fileTrans.ReadLockAction(rl => rl.GetFileSize());
                lastModify = fileTrans.ReadLockAction(rl => rl.GetTimestamp());
                // The same two-stage header refresh as in updateThumbnails: first with 0, then
                // with the file's version.
                if (errThumbnail.IsError && errThumbnail.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.CannotFoundHeader)
                {
                    if (!this.isAlive)
                    {
                        return;
                    }
                    IGarrimexError errUpdate = this.UploaderDownloader.CloudOperations.RefreshFileHeader(fileTrans, 0);
                    if (errUpdate.IsError)
                    {
                        return;
                    }
                    // refreshNeeded2 still holds the value from before the forced
                    // RefreshFileHeader call.
                    if (!refreshNeeded2 && this.thumbnailCache.ContainsKey(nameAndRelPath))
                    {
                        this.loadThumbnailForFileFromCache(nameAndRelPath, this.thumbnailCache[nameAndRelPath]);
                        return;
                    }
                    var errThumbnailNew = fileTrans.GetThumbnail(out src);
                    size = fileTrans.ReadLockAction(rl => rl.GetFileSize());
                    lastModify = fileTrans.ReadLockAction(rl => rl.GetTimestamp());

                    if (errThumbnailNew.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.CannotFoundHeader)
                    {
                        if (!this.isAlive)
                        {
                            return;
                        }
                        var errUpdate2 = this.UploaderDownloader.CloudOperations.RefreshFileHeader(fileTrans,
                                                                                                   fileTrans.ReadLockAction
                                                                                                       (rl =>
                                                                                                        rl.GetVersion()));
                        if (errUpdate2.IsError)
                        {
                            return;
                        }
                        errThumbnailNew = fileTrans.GetThumbnail(out src);
                        size = fileTrans.ReadLockAction(rl => rl.GetFileSize());
                        lastModify = fileTrans.ReadLockAction(rl => rl.GetTimestamp());
                        if (errThumbnailNew.IsError)
                        {
                            this.loadThumnailForFile(nameAndRelPath, null, size, lastModify);
                        }

                    } else if (errThumbnailNew.IsError)
                    {
                        this.loadThumnailForFile(nameAndRelPath, null, size, lastModify);
                    }
                    // Passes whatever src holds after the last GetThumbnail call of this branch.
                    this.loadThumnailForFile(nameAndRelPath, src, size, lastModify);

                } else if (!errThumbnail.IsError)
                {
                    this.loadThumnailForFile(nameAndRelPath, src, size, lastModify);
                    return;
                } 
                // Any thumbnail error other than CannotFoundHeader ends here, with whatever
                // GetThumbnail left in src.
                this.loadThumnailForFile(nameAndRelPath, src, size, lastModify);
                return;
            }

            // Files that cannot have a thumbnail get only size and date, and the generic image
            // through the null thumbnail.
            size = fileTrans.ReadLockAction(rl => rl.GetFileSize());
            lastModify = fileTrans.ReadLockAction(rl => rl.GetTimestamp());
            this.loadThumnailForFile(nameAndRelPath, null, size, lastModify);
        }

        /// <summary>
        /// Looks up the entry on the calling thread, here without taking a copy of ActualFsEntries,
        /// then applies everything on the GUI thread. A thumbnail is decoded only if one was given
        /// and the entry has not loaded its file info yet; otherwise LoadFileBigFileImages sets the
        /// image. HasLoadedFileInfo is then set, so later passes without ignoreLoadedThumbnail skip
        /// this entry.
        /// </summary>
        private void loadThumnailForFile(string nameAndRel, AThumbnailMetadata thumbnail, UInt64 size, DateTime lastModify)
        {
            var file = this.CloudBrowserVM.ActualFsEntries.FirstOrDefault(x => x is FsFileViewModel && CommonUtils.RelPathEquals(nameAndRel, (x as FsFileViewModel).RelPath)) as FsFileViewModel;
            if (file == null)
            {
                return;
            }

            this.RunOnGui(() =>
            {
                file.SizeInBytes = size;
                file.Date = lastModify;
                file.IsDateAvailable = true;
                file.IsSizeAvailable = true;
                file.IsPlaceholder = false;

                if (thumbnail != null && !file.HasLoadedFileInfo)
                {
                    // Builds the image from the thumbnail bytes, using its orientation and the
                    // original width and height.
                    file.BigFileImage = CommonUtils.GetImageFromByteArray(thumbnail.Image, thumbnail.Orientation,
                                                                          thumbnail.OriginalWidth, thumbnail.OriginalHeight);

                    file.HasLoadedValidThumbnail = true;
                } else
                {
                    file.LoadFileBigFileImages();
                }
                file.HasLoadedFileInfo = true;
                file.IsNotExists = false;

                // Inserts or updates the cache entry, mutating an existing one in place. The
                // bitmap is stored only when the entry holds a valid thumbnail, otherwise null;
                // together with size and date, this lets later passes skip the header and
                // thumbnail reads. In this file, thumbnailCache is written only here, inside
                // RunOnGui.
                if (!this.thumbnailCache.ContainsKey(nameAndRel))
                {
                    this.thumbnailCache.Add(nameAndRel, new CachedFileInfo
                                                       {
                                                           BitmapImageSoure = file.HasLoadedValidThumbnail ? file.BigFileImage : null, LastModificationDate = lastModify,
                                                           SizeInBytes = size
                                                       });
                } else
                {
                    this.thumbnailCache[nameAndRel].BitmapImageSoure = file.HasLoadedValidThumbnail ? file.BigFileImage : null;
                    this.thumbnailCache[nameAndRel].LastModificationDate = lastModify;
                    this.thumbnailCache[nameAndRel].SizeInBytes = size;

                }
            });
        }

        /// <summary>
        /// Applies a cached size and date to the matching entry on the GUI thread. The image is
        /// replaced only when the cache holds one. HasLoadedFileInfo is not set here, unlike in
        /// loadThumnailForFile.
        /// </summary>
        private void loadThumbnailForFileFromCache (string nameAndRelPath, CachedFileInfo info)
        {
            var file = this.CloudBrowserVM.ActualFsEntries.ToList().FirstOrDefault(x =>x is FsFileViewModel && CommonUtils.RelPathEquals(nameAndRelPath, (x as FsFileViewModel).RelPath)) as FsFileViewModel;
            if (file == null)
            {
                return;
            }

            this.RunOnGui(() =>
            {
                file.SizeInBytes = info.SizeInBytes;
                file.Date = info.LastModificationDate;
                file.IsDateAvailable = true;
                file.IsSizeAvailable = true;
                file.IsPlaceholder = false;

                if (info.BitmapImageSoure != null)
                {
                    file.BigFileImage = info.BitmapImageSoure;
                    file.HasLoadedValidThumbnail = true;
                }
                file.IsNotExists = false;

            });
        }
        private void UploaderDownloader_FileUploadProblem(string filePathFull, IGarrimexError error)
        {
            // Logs every reported failure, including repeats, before the duplicate check.
            this.RunOnGui(() =>
            {
                this.CurrentUser.Global.Log(true,
                                            String.Format("Failed to upload/download file {1} because of {0} and bytes swaped",
                                                          error.ErrorString, filePathFull), WinguiErrorCodes.CloudBrowserError, LogSeverity.Debug, error: error);


                // Keeps AdhocErrorFiles free of duplicates: a path already listed, compared with
                // RelPathEquals, is not added again.
                if (this.CloudBrowserVM.AdhocErrorFiles.Any(x => CommonUtils.RelPathEquals(filePathFull, x.FullFsPath)))
                {
                    return;
                }

                // The error code is turned into the view model's ad hoc error type by
                // ConvertErrorToAdhocError.
                this.CloudBrowserVM.AdhocErrorFiles.Add(new FileInAdhocError(filePathFull)
                                                            {
                                                                ErrorType = this.CloudBrowserVM.ConvertErrorToAdhocError
                                                                    (error.ErrorString.ToGarrimexErrorCode())
                                                            });

            });
        }

        /// <summary>
        /// Directory variant of the handler above. Each path in the dictionary is handled like a
        /// single file failure, all on the GUI thread.
        /// </summary>
        private void UploaderDownloader_DirectoryUploadProblem(Dictionary<string, IGarrimexError> errors)
        {
            this.RunOnGui(() =>
            {
                foreach (var errorPair in errors)
                {

                    // Values that are not errors, and OperationFailed errors, are skipped
                    // completely: they are neither logged nor listed.
                    if (errorPair.Value.IsError && errorPair.Value.ErrorString.ToGarrimexErrorCode() != GarrimexErrorCode.OperationFailed)
                    {
                        this.CurrentUser.Global.Log(true,
                                                    String.Format("Failed to up/download in folder a file called because of {0}",
                                                                  errorPair.Value.ErrorString, errorPair.Key), WinguiErrorCodes.CloudBrowserError, LogSeverity.Debug, error: errorPair.Value);

                        // A path that is already listed is logged again but not added a second
                        // time.
                        if (this.CloudBrowserVM.AdhocErrorFiles.Any(x => CommonUtils.RelPathEquals(errorPair.Key, x.FullFsPath)))
                        {
                            continue;
                        }

                        this.CloudBrowserVM.AdhocErrorFiles.Add(new FileInAdhocError(errorPair.Key)
                                                                    {
                                                                        ErrorType = this.CloudBrowserVM.ConvertErrorToAdhocError
                                                                            (errorPair.Value.ErrorString.ToGarrimexErrorCode())
                                                                    });
                    }



                }

            });
        }
    }
}
