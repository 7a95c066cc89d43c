/*
 * Keeps the GUI's recents activity wall in step with the backend wall and its filters. The
 * constructor registers with the content switcher, and LoadAllItems wires the view-model commands
 * and, on a background task, obtains the wall, subscribes to its activity set and state record,
 * and runs a first refresh. Inserted activity groups become either a group entry or a single
 * entry; the tresor name and mount path are looked up off the GUI thread and the result is added
 * through the dispatcher. refreshInner and updateFilteringTresorList each use an interlocked flag
 * so overlapping calls collapse into one more pass instead of running in parallel. Event
 * connections are disconnected in BeforeStopEverything and disposed in Dispose.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.Utilities.Timed;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;

namespace WinGuiV4.GuiModel
{
	/// <summary> Regfresh implementation: Creates a perpetual wall and sets all events as read whe it is visible</summary>
	public partial class RecentsModel : DestroyableTaskGuard, ISelectedContentHost
	{
		#region fields

		/// <summary>
		/// Assigned only on the background task in LoadAllItems when GetRecentsWall succeeds; it
		/// stays null otherwise.
		/// </summary>
		private IRecentsWallTransactions recentsWall;
		/// <summary>
		/// Activity set read once from the wall; its insert and delete events feed
		/// newElementInserted and elementDeleted.
		/// </summary>
		private IConstSetWithEvent<AActivityGroup> recentsSet;
		/// <summary> Inserted connection on xds set </summary>
		private IConnection insertConn;
		private IConnection deleteConn;
		/// <summary>
		/// Connection to the wall's state record change event, which drives recentsWallChanged.
		/// </summary>
		private IConnection stConn;
		private readonly AdditionalContentSwitcher selectedSwitcher;
		/// <summary>
		/// Arguments are tresor id, relative path, two flags and file type; SeeVersions passes
		/// (true, false) and OpenLocation passes (false, false).
		/// </summary>
		private readonly Func<IRuntimeId, string, bool, bool, FileType, Task> openRelPathForFile;
		private readonly Action goToMainWindow;
		private readonly IEncryptedLinkManager encryptedLinkManager;
		private bool isActive;
		private readonly Func<bool> CheckTresorsLoading;
		/// <summary>
		/// Incremented on every refreshInner call, so only the first five calls can be skipped
		/// while tresors are loading; the sixth sees 5 &lt; 5 as false and refreshes regardless.
		/// </summary>
		private Int32 refreshRetryCount;
		private FileOpener FileOpener;
		private Func<List<TresorViewModel>> getValidTresors;
		/// <summary>
		/// 0 or 1 flag claimed with CompareExchange so only one updateFilteringTresorList pass runs
		/// at a time.
		/// </summary>
		private Int32 updatingFilters = 0;
		/// <summary>
		/// Set when a filter update arrives during a running pass; the running pass then schedules
		/// exactly one rerun.
		/// </summary>
		private volatile bool askingMore;
		/// <summary>
		/// 1 means a refreshInner pass owns the refresh; higher values count calls that arrived
		/// meanwhile.
		/// </summary>
		private Int32 isRefreshing = 0;
		/// <summary>
		/// With lastErrorTime, suppresses wall refreshes for 120000 Time.GetTime() units after a
		/// logged refresh error.
		/// </summary>
		private bool hasError = false;
		private Int32 lastErrorTime = 0;
		#endregion

		#region properties

		/// <summary>
		/// Must be set before LoadAllItems and before any wall events arrive, since most members
		/// dereference it without a null check.
		/// </summary>
		public RecentsViewModel RecentsVM { get; set; }
		public UserSpecificObjects CurrentUser { get; set; }

		public event Action<ISelectedContentOperator> SelectionChanged;

		//Start / Stop members
		public bool IsActive
		{
			get { return isActive; }
			// Visibility mirrors activity; activating starts startIsActive without awaiting it.
			set
			{
				isActive = value;
				IsComponentVisible = isActive;

				if (isActive)
					startIsActive();
			}
		}

		/// <summary>
		/// Waits two seconds and clears the unseen count only if the component is still active, so
		/// a brief activation does not mark events as seen.
		/// </summary>
		private async Task startIsActive()
		{
			await Task.Delay(2000);

			if (!IsActive) return;

			resetUnseenAsync();
		}

		private void resetUnseenAsync()
		{
			// Runs on a background task through Guard; if the wall was never obtained, the
			// null-conditional call yields null and nothing is cleared.
			DoTaskAsync<IGarrimexError>(() =>
			{
				return Guard(() =>
				{
					return recentsWall?.ClearUnseenGroupCount(GlobalCanRunProvider);
				});
			});
		}



		#endregion

		/// <summary>
		/// Starts hidden and inactive; setting IsActive to false here runs no activation work.
		/// </summary>
		internal RecentsModel(UserSpecificObjects currentUser, AdditionalContentSwitcher switcher, IEncryptedLinkManager elManager, Func<IRuntimeId, string, bool, bool, FileType, Task> openRelPath, FileOpener fileOpener, Action goToMain, Func<List<TresorViewModel>> getValidTresors, Func<bool> checkTresorsLoading) : base(true)
		{
			IsComponentVisible = false;
			goToMainWindow = goToMain;

			this.getValidTresors = getValidTresors;
			CheckTresorsLoading = checkTresorsLoading;

			CurrentUser = currentUser;
			selectedSwitcher = switcher;
			selectedSwitcher.RegisterSelectable(this);
			openRelPathForFile = openRelPath;
			encryptedLinkManager = elManager;
			FileOpener = fileOpener;

			IsActive = false;
		}

		/// <summary>
		/// Must run once after RecentsVM is assigned; IsFirstLoading set to true makes the first
		/// refreshInner replay activities already in the wall.
		/// </summary>
		public void LoadAllItems()
		{
			RecentsVM.IsFirstLoading = true;
			RecentsVM.IsFinishedLoading = false;
			// On selection, clears highlights on all top-level items and on sub-items of open
			// groups only, then highlights the selection, raises SelectionChanged and loads its
			// file data.
			RecentsVM.OnDangerousPropertyChanged(x => RecentsVM.SelectedRecentItem, () =>
			{
				//something was selected
				if (RecentsVM.SelectedRecentItem != null)
				{
					foreach (var recentItem in RecentsVM.RecentItems)
					{
						recentItem.IsHighlighted = false;
						if (recentItem is RecentGroupViewModel && (recentItem as RecentGroupViewModel).IsOpen)
						{
							foreach (var recentSubItem in (recentItem as RecentGroupViewModel).GroupItems)
							{
								recentSubItem.IsHighlighted = false;
							}
						}
					}
					RecentsVM.SelectedRecentItem.IsHighlighted = true;
					SelectionChanged?.Invoke(RecentsVM.SelectedRecentItem);
					RecentsVM.SelectedRecentItem.LoadFileDataCommand.Execute(RecentsVM.SelectedRecentItem);
				}
			});

			RecentsVM.CreateLinkCommand = new DelegateCommand(arg =>
			{
				var item = arg as RecentItemViewModel;
				if (item != null)
				{
					encryptedLinkManager.ShareFileInTresor(item.RelPath, item.TresorId, true);
				}
			});

			RecentsVM.UploadSomethingCommand = new DelegateCommand(arg =>
			{
				goToMainWindow?.Invoke();
			});

			RecentsVM.SeeVersionsCommand = new DelegateCommand(arg =>
			{
				var item = arg as RecentItemViewModel;
				if (item != null)
				{
					openRelPathForFile?.Invoke(item.TresorId, item.RelPath, true, false, FileType.File);
				}
			});

			RecentsVM.OpenLocationCommand = new DelegateCommand(arg =>
			{
				var item = arg as RecentItemViewModel;
				// Deleted items can't be opened or located, though SeeVersions and CreateLink
				// still accept them.
				if (item != null && !item.IsDeleted)
				{
					openRelPathForFile?.Invoke(item.TresorId, item.RelPath, false, false, FileType.File);
				}
			});

			RecentsVM.OpenFileCommand = new DelegateCommand(arg =>
			{
				var item = arg as RecentItemViewModel;
				if (item != null && !item.IsDeleted)
				{
					FileOpener.OpenFile(item.RelPath, item.TresorId);
				}
			});

			RecentsVM.OpenInExplorerCommand = new DelegateCommand(arg =>
			{
				var item = arg as RecentItemViewModel;
				if (item != null && !item.IsDeleted)
				{
					FileOpener.OpenLocalFileLocation(item.RelPath, item.TresorId);
				}
			});

			// On a background task, opens the file through the item's tresor cloud-browser
			// operations to fill size, version count, thumbnail and share state; if GetFile fails,
			// nothing is set.
			RecentsVM.LoadFileDataCommand = new DelegateCommand(arg =>
			{
				var item = arg as RecentItemViewModel;
				if (item != null)
				{
					DoTaskAsync(() =>
					{
						CurrentUser.TresorHolder.TresorDict[item.TresorId].UseCloudBrowserOperations(cbOperations =>
						{
							IFileTransactions fileTrans;
							var err = cbOperations.GetFile(item.RelPath, out fileTrans);
							if (!err.IsError)
							{
								using (fileTrans)
								{
									item.FileSizeInBytes = fileTrans.ReadLockAction(rl => rl.GetFileSize());
									item.VersionCount = (int)fileTrans.ReadLockAction(rl => rl.GetVersion());
									ThumbnailPresence hast;
									var hasThumbErr = fileTrans.HasThumbnail(out hast);
									IGarrimexError getFileHeaderErr = WinZenlavoError.CreateNoError();

									// When the header hasn't been read yet, it is refreshed and
									// HasThumbnail is asked again; otherwise getFileHeaderErr
									// stays no-error and the second query still runs.
									if (hasThumbErr.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.GUI_FILE_HEADER_NOT_READ)
										getFileHeaderErr = cbOperations.RefreshFileHeader(fileTrans);

									if (!getFileHeaderErr.IsError)
									{
										err = fileTrans.HasThumbnail(out hast);

										if (!err.IsError && hast != ThumbnailPresence.NoThumbnail)
										{
											AThumbnailMetadata thumb;
											err = fileTrans.GetThumbnail(out thumb);

											if (!err.IsError && thumb != null)
											{
												// The image is built and assigned on the GUI thread.
												RunOnGui(() =>
												{
													item.BigFileImage = CommonUtils.GetImageFromByteArray(thumb.Image, thumb.Orientation, thumb.OriginalWidth, thumb.OriginalHeight);
													item.HasThumbnail = true;
												});
											}
										}
									}

									IRuntimeId linkId;
									// Share state is computed whatever the thumbnail steps
									// returned, as long as GetFile succeeded.
									item.IsShared = encryptedLinkManager.IsExistingShare(fileTrans, CurrentUser.TresorHolder.TresorDict[item.TresorId], out linkId);
								}
							}
						});
					});
				}
			});

			RecentsVM.UpdateTresorListCommand = new AsyncDelegateCommand(async (arg) =>
			{
				try
				{
					await updateFilteringTresorList();
				}
				catch (Exception e)
				{
					CurrentUser.Global.Log(true, "Failed to refresh filter after updating tresor list command.", e, WinguiErrorCodes.RecentsError, LogSeverity.ERROR);
				}
			});

			// Writes exclusions only for tresors whose IsSelected differs from OriginalSelected,
			// with exclusion as the inverse of selection; SavingFilter makes concurrent filter
			// rebuilds return until the writes are done.
			RecentsVM.SetTresorsFilterCommand = new AsyncDelegateCommand(async (arg) =>
			{
				RecentsVM.SavingFilter = true;
				try
				{
					var toChanged = RecentsVM.TresorList.Where(x => x.IsSelected != x.OriginalSelected).ToArray();

					await DoTaskAsync(() =>
					{
						foreach (var o in toChanged.ToArray())
						{
							CurrentUser.TresorHandler.SetRecentsWallTresorExclusion(o.TresorVM.Id, !o.IsSelected);
						}
					});
					Refresh();
				}
				catch (Exception e)
				{
					CurrentUser.Global.Log(true, "Failed to set filter.", e, WinguiErrorCodes.RecentsError, LogSeverity.ERROR);
				}
				finally
				{
					RecentsVM.SavingFilter = false;
				}

				// Runs after SavingFilter is cleared; otherwise this rebuild would return at its
				// SavingFilter check.
				try
				{
					await updateFilteringTresorList();
				}
				catch (Exception e)
				{
					CurrentUser.Global.Log(true, "Failed to refresh filter after setting filter.", e, WinguiErrorCodes.RecentsError, LogSeverity.ERROR);
				}

			});

			// Every unselected activity goes into the excluded set; an empty set means no activity
			// filter is active.
			RecentsVM.SetActivityFilterCommand = new AsyncDelegateCommand(async (arg) =>
			{
				await DoTaskAsync(() =>
				{
					var actions = RecentsVM.ActivityFilters.Where(x => !x.IsSelected).ToArray();

					SortedSet<ActivityAction> actionSet = new SortedSet<ActivityAction>();

					foreach (var action in actions)
					{
						actionSet.Add(action.Activity);
					}

					RecentsVM.IsAnyActivityFilterActive = actionSet.Count > 0;

					CurrentUser.TresorHandler.SetRecentsWallActionExclusion(actionSet);

					RecentsVM.UpdateActivityFilterTextText();
				});
			});

			DoTaskAsync(() =>
			{

				try
				{
					IGarrimexError err = this.CurrentUser.TresorHandler.GetRecentsWall(out recentsWall);
					if (err.IsError)
					{
						this.CurrentUser.Global.Log(true, "Failed to get recents for the first time. " + err.ErrorString, WinguiErrorCodes.RecentsError, LogSeverity.ERROR, err);
					}
					else
					{
						recentsSet = recentsWall.ReadLockAction(rl => rl.GetActivities());
						insertConn = recentsSet.OnElementInserted(newElementInserted);
						deleteConn = recentsSet.BeforeElementDeleted(elementDeleted);

						stConn = recentsWall.StateRecordAction(sr => sr.OnChanged(recentsWallChanged));

						refreshInner();
					}
				}
				catch (IGarrimexError e)
				{
					this.CurrentUser.Global.Log(true, "Failed to get recents for the first time. " + e.ErrorString, WinguiErrorCodes.RecentsError, LogSeverity.ERROR, e);
				}
				catch (Exception e)
				{
					this.CurrentUser.Global.Log(true, "Failed to get recents for the first time.", e, WinguiErrorCodes.RecentsError, LogSeverity.ERROR);
				}
			});

		}

		/// <summary>
		/// Only turns off filters whose actions the wall excludes, and only ever sets
		/// IsAnyActivityFilterActive to true; filters not excluded keep their current state.
		/// </summary>
		internal async Task updateActivityFilters()
		{
			if (CurrentUser?.TresorHandler == null || RecentsVM?.ActivityFilters == null)
				return;

			// recentsWall is dereferenced without a check, so this relies on the wall having been
			// obtained.
			SortedSet<ActivityAction> excludedActivities = await recentsWall.StateRecordActionAsync(x =>
			{
				return x.Data.ExcludedActions;
			});

			if (excludedActivities.Count > 0)
				RecentsVM.IsAnyActivityFilterActive = true;

			foreach (var item in RecentsVM.ActivityFilters)
			{
				if (excludedActivities.Contains(item.Activity))
				{
					item.IsSelected = false;
					item.OriginalSelected = false;
				}
			}

			RecentsVM.UpdateActivityFilterTextText();
		}

		internal async Task updateFilteringTresorList()
		{
			try
			{
				//abort if another thread is executing refreshing, which might occur for quick refreshes
				if (Interlocked.CompareExchange(ref updatingFilters, 1, 0) == 1)
				{
					askingMore = true;
					return;
				}
				//Also, something is changing and we will asume what we want to be saved wont be changed until the new one is saved
				if (RecentsVM.SavingFilter)
				{
					Interlocked.Exchange(ref updatingFilters, 0);
					return;
				}

				List<TresorViewModel> tresorViewModels = getValidTresors();

				if (tresorViewModels != null)
				{
					// The list is rebuilt in name order, with each tresor's selection taken from
					// its awaited exclusion state.
					tresorViewModels.Sort(new StrictNameComparer());
					RecentsVM.TresorList.Clear();
					List<SelectableTresorViewModel> treLis = new List<SelectableTresorViewModel>();
					foreach (var tr in tresorViewModels)
					{
						var excl = await CurrentUser.TresorHolder.TresorDict[tr.Id].IsExcludedFromRecentsWall;
						var sel = new SelectableTresorViewModel(!excl) { TresorVM = tr };
						RecentsVM.TresorList.Add(sel);
						treLis.Add(sel);
					}

					// 30 per tresor over a base of 210, capped at 380: three tresors give 300, six
					// give 390, which is capped to 380.
					int height = 210 + (RecentsVM.TresorList.Count * 30);

					RecentsVM.TresorChooserPopupHeight = height > 380 ? 380 : height;

					// When this task runs, its finally releases the flag; the else branches below
					// release it directly for an empty or null list.
					if (treLis.Count > 0)
						await DoTaskAsync(() =>
						{
							try
							{
								RecentsVM.IsAnyFilterActive = treLis.Any(x => !x.IsSelected);

								// The plain flag is true when every pinned tresor is selected; the
								// Only variant also needs every unpinned one unselected. For
								// example, pinned A and unpinned B both selected give true and
								// false. The own, shared and synced pairs follow the same pattern.
								RecentsVM.PinnedTresorsFilterSelected = treLis.All(x => !x.TresorVM.IsPinned || (x.IsSelected && x.TresorVM.IsPinned));
								RecentsVM.OnlyPinnedTresorsFilterSelected = treLis.All(x => (!x.TresorVM.IsPinned && !x.IsSelected) || (x.IsSelected && x.TresorVM.IsPinned));

								RecentsVM.MyTresorsFilterSelected = treLis.All(x => !x.TresorVM.YourTresor || (x.IsSelected && x.TresorVM.YourTresor));
								RecentsVM.OnlyMyTresorsFilterSelected = treLis.All(x => (!x.TresorVM.YourTresor && !x.IsSelected) || (x.IsSelected && x.TresorVM.YourTresor));

								RecentsVM.TresorsSharedWithMeSelected = treLis.All(x => x.TresorVM.YourTresor || (x.IsSelected && !x.TresorVM.YourTresor));
								RecentsVM.OnlyTresorsSharedWithMeSelected = treLis.All(x => (x.TresorVM.YourTresor && !x.IsSelected) || (x.IsSelected && !x.TresorVM.YourTresor));

								RecentsVM.SyncedTresorsSelected = treLis.All(x => !x.TresorVM.IsSyncOn || (x.IsSelected && x.TresorVM.IsSyncOn));
								RecentsVM.OnlySyncedTresorsSelected = treLis.All(x => (!x.TresorVM.IsSyncOn && !x.IsSelected) || (x.IsSelected && x.TresorVM.IsSyncOn));

								RecentsVM.FilteredTresorCount = treLis.Count(x => x.IsSelected);

								// A single name is shown only when exactly one tresor is selected.
								if (RecentsVM.FilteredTresorCount == 1)
									RecentsVM.FilteredTresorNameIfOnlyOne = treLis.First(x => x.IsSelected).TresorVM.Name;
								else
									RecentsVM.FilteredTresorNameIfOnlyOne = null;
							}
							catch (Exception e)
							{
								CurrentUser?.Global?.Log(true, "Failed to count filter info.", e, WinguiErrorCodes.RecentsError, LogSeverity.ERROR);
							}
							finally
							{
								Interlocked.Exchange(ref updatingFilters, 0);
								treLis.Clear();
								// The rerun is queued on the GUI thread after the flag is
								// released, so it can claim the flag again.
								if (askingMore)
								{
									askingMore = false;
									
									RunOnGui(async () =>
									{
										try
										{
											await updateFilteringTresorList();
										}
										catch (Exception e)
										{
											CurrentUser?.Global?.Log(true, "Failed to update list of filters when refreshing recents.", e, WinguiErrorCodes.RecentsError, LogSeverity.ERROR);
										}
									});
								}
							}
						});
					else
						Interlocked.Exchange(ref updatingFilters, 0);
				}
				else
					Interlocked.Exchange(ref updatingFilters, 0);
			}
			catch (Exception e)
			{
				Interlocked.Exchange(ref updatingFilters, 0);
				CurrentUser?.Global?.Log(true, "Failed to update filtering tresor list.", e, WinguiErrorCodes.RecentsError, LogSeverity.ERROR);
			}
		}

		#region activities

		/// <summary>
		/// Updates the fresh count on every state change, but refreshes only when the record is
		/// outside a transaction and fully loaded.
		/// </summary>
		private void recentsWallChanged(IStateRecord<RecentsWallState, ARecentsWallData> sr)
		{
			bool loaded = !sr.IsInTransaction && sr.Data.LoadState == RecentsWallLoadState.Full;
			RecentsVM.FreshRecentCount = (int)sr.Data.UnseenGroupCount;
			if (loaded)
			{
				DoTaskAsync(() =>
				{
					try
					{
						refreshInner();
					}
					catch (IGarrimexError e)
					{
						CurrentUser.Global.Log(true, "Failed to refresh recents. " + e.ErrorString, WinguiErrorCodes.RecentsError, LogSeverity.ERROR, e);
					}
					catch (Exception e)
					{
						CurrentUser.Global.Log(true, "Failed to refresh recents.", e, WinguiErrorCodes.RecentsError, LogSeverity.ERROR);
					}
				});
			}
		}

		/// <summary>
		/// Rebuilds the tresor filters, then the activity filters, and updates time frames after a
		/// further 500 ms, all on the GUI thread.
		/// </summary>
		public void Update()
		{
			RunOnGui(async () =>
			{
				try
				{
					await updateFilteringTresorList();

					await updateActivityFilters();

					await Task.Delay(500);

					RecentsVM.UpdateTimeFrames();
				}
				catch (Exception e)
				{
					CurrentUser?.Global?.Log(true, "Failed to update GUI when refreshing recents.", e, WinguiErrorCodes.RecentsError, LogSeverity.ERROR);
				}
			});
		}

		public override void Refresh()
		{
			DoTaskAsync(() =>
			{
				try
				{
					refreshInner();
				}
				catch (IGarrimexError e)
				{
					CurrentUser.Global.Log(true, "Failed to refresh recents. " + e.ErrorString, WinguiErrorCodes.RecentsError, LogSeverity.ERROR, e);
				}
				catch (Exception e)
				{
					CurrentUser.Global.Log(true, "Failed to refresh recents.", e, WinguiErrorCodes.RecentsError, LogSeverity.ERROR);
				}
			});
		}

		#endregion

		/// <summary>
		/// Runs on a background task and is serialized by isRefreshing; overlapping calls are
		/// folded into another iteration of the do loop.
		/// </summary>
		private void refreshInner()
		{
			// While tresors are still loading, each of the first five calls is skipped; the count
			// rises even when loading has finished.
			if (refreshRetryCount++ < 5 && CheckTresorsLoading.Invoke()) return;

			bool release;
			do
			{
				// The first caller gets 1 and proceeds; others only raise the counter and return.
				// If A holds 1 and B raises it to 2, A's finally decrements to 1, resets to 0 and
				// loops.
				if (Interlocked.Increment(ref isRefreshing) != 1)
					return;
				release = false;
				try
				{
					#region fill set

					// Existing activities are pushed through newElementInserted so items already
					// in the set reach the view model.
					if (RecentsVM.IsFirstLoading)
					{
						foreach (var element in recentsWall.ReadLockAction(rl => rl.GetActivities()).Items)
						{
							newElementInserted(element);
						}
					}
					#endregion
					#region update recents send requests
					// Within the error window the pass ends here; the finally still runs and
					// releases isRefreshing.
					if (hasError && (Time.GetTime() - lastErrorTime) < 120000) return;
					var wState = recentsWall.StateRecordAction(sr => sr.Data.LoadState);
					// Only the newest entries are requested while the wall has loaded nothing or
					// only the latest entries.
					bool onlyNewest = wState == RecentsWallLoadState.None || wState == RecentsWallLoadState.LatestsOnly;

					RecentsVM.IsLoading = true;
					var err = recentsWall.Refresh(GlobalCanRunProvider, onlyNewest);
					RecentsVM.IsLoading = false;

					hasError = false;

					var errCode = err.ErrorString.ToGarrimexErrorCode();
					bool errLog = true;

					// Cancellation and abort are not logged and trigger another iteration.
					if (errCode == GarrimexErrorCode.CANCEL_IN_TRANSACTION || errCode == GarrimexErrorCode.ABORTED)
					{
						errLog = false;
						release = true;
					}

					var loadState = recentsWall.StateRecordAction(sr => sr.Data.LoadState);
					// A wall still in LatestsOnly after the refresh makes the loop run again.
					if (loadState == RecentsWallLoadState.LatestsOnly)
						release = true;

					RecentsVM.IsFirstLoading = false;
					if (err.IsError && errLog)
					{
						// This code returns without logging or opening the error window.
						if (err.ErrorString.ToGarrimexErrorCode() == GarrimexErrorCode.UnspecifiedError) //If garrimexapi is reloaded then cooked pointer
							return;

						this.CurrentUser.Global.Log(true, "Failed to refresh recents. " + err.ErrorString, WinguiErrorCodes.RecentsError, LogSeverity.ERROR, err);
						lastErrorTime = Time.GetTime();
						hasError = true;
					}
					else
					{
						//Update recent items list on GUI side
						RunOnGui(async () =>
						{
							await Task.Delay(1500);
							RecentsVM.UpdateTimeFrames();
						});
					}
					#endregion
				}
				finally
				{
					// A nonzero result means calls arrived during the pass; the counter is reset
					// and the loop repeats. Only when none arrived is loading marked finished.
					if (Interlocked.Decrement(ref isRefreshing) != 0)
					{
						Interlocked.Exchange(ref isRefreshing, 0);
						release = true;
					}
					else
					{
						RecentsVM.IsFinishedLoading = true;
						RecentsVM.IsFirstLoading = false;
					}
				}
			} while (release);

		}

		/// <summary>
		/// Removes the entry matching the group's first file activity and its newest changestamps,
		/// on the GUI thread.
		/// </summary>
		void elementDeleted(AActivityGroup deletedItem)
		{
			RunOnGui(() =>
			{
				RecentsVM.DeleteOneRecent(deletedItem.FileActivities.FirstOrDefault(), deletedItem.NewestChangestamps);
			});
		}


		/// <summary>
		/// Groups with more than one distinct object and more than one distinct non-empty file path
		/// become group entries; everything else goes through resolveOneItemGroup.
		/// </summary>
		void newElementInserted(AActivityGroup insertedItemHost)
		{

			RecentsVM.IsFirstLoading = false;
			DoTaskAsync(async () =>
			{
				if (insertedItemHost.DifferentObjectCount > 1 &&
					insertedItemHost.FileActivities.Distinct(new RecentItemNameComparer()).Count(x => !string.IsNullOrEmpty(x.FilePath)) > 1)
				{
					string tresorName = "Unknown tresor";
					var item = insertedItemHost.GetFirstEvent();
					if (item == null) return;

					string tresorPath = null;

					try
					{
						string tname = "";
						// If the name lookup throws, "Unknown tresor" is kept; if only the mount
						// path lookup fails, the name found is kept and the path stays null.
						await CommonUtils.BackoffAsync(async () =>
						{
							tname = await CurrentUser.TresorHolder.TresorDict[item.TresorId].DisplayNameD;
						}, 4, 100);
						tresorName = tname;

						if (CurrentUser.TresorHolder.TresorDict[item.TresorId].IsMountedSlow)
						{
							tresorPath = await CurrentUser.TresorHolder.TresorDict[item.TresorId].GetMountPath();
						}
					}
					catch
					{

					}
					RunOnGui(() =>
					{
						RecentsVM.AddRecentGroup(insertedItemHost, item.Changestamps, item.TresorId, tresorName, tresorPath);
					});
				}
				else
				{
					// Non-file activities fail the cast and are not added.
					var item = resolveOneItemGroup(insertedItemHost) as AFileActivity;
					string tresorName = "Unknown tresor";
					if (item == null) return;

					string tresorPath = null;

					try
					{
						string tname = "";
						await CommonUtils.BackoffAsync(async () =>
						{
							tname = await CurrentUser.TresorHolder.TresorDict[item.TresorId].DisplayNameD;
						}, 4, 100);
						tresorName = tname;

						if (CurrentUser.TresorHolder.TresorDict[item.TresorId].IsMountedSlow)
						{
							tresorPath = await CurrentUser.TresorHolder.TresorDict[item.TresorId].GetMountPath();
						}
					}
					catch
					{

					}


					RunOnGui(() =>
					{
						// The last two arguments tell the view model whether the group holds more
						// than one event and how many.
						RecentsVM.AddOneRecent(item, item.Changestamps, item.TresorId, tresorName, tresorPath, insertedItemHost.Count > 1, (int)insertedItemHost.Count);
					});
				}
			});
		}

		/// <returns> item if item is not null and group has only one item </returns>
		private AActivityEvent resolveOneItemGroup(AActivityGroup group)
		{
			// Returns the first activity of the group's category only when it covers exactly one
			// object; an exception while picking is logged and yields null.
			try
			{
				if (group.DifferentObjectCount == 1)
				{
					try
					{
						if (group.Category == ActivityCategory.File)
						{
							return (group.FileActivities.First());
						}
						if (group.Category == ActivityCategory.Permission)
						{
							return (group.PermissionActivities.First());
						}
						if (group.Category == ActivityCategory.EncryptedLink)
						{
							return (group.EncryptedLinkActivities.First());
						}
						if (group.Category == ActivityCategory.InvitationLink)
						{
							return (group.InvitationLinkActivities.First());
						}
						return (group.FileActivities.FirstOrDefault());
					}
					catch
					{
						CurrentUser.Global.Log(true, "Unknown one-item-group! " + group.Action, WinguiErrorCodes.ActivityWallError, LogSeverity.ERROR);
					}
				}

			}
			catch (Exception)
			{
				return null;
			}
			return null;
		}

		/// <summary>
		/// Always returns null.
		/// </summary>
		public ISelectedContentOperator GetSelectedContent()
		{
			return null;
		}

		/// <summary>
		/// Unregisters from the switcher and disconnects all three wall subscriptions so no further
		/// events reach this model.
		/// </summary>
		public override void BeforeStopEverything()
		{
			selectedSwitcher.UnregisterSelectable(this);

			insertConn?.Disconnect();
			deleteConn?.Disconnect();
			stConn?.Disconnect();
		}

		/// <summary>
		/// Disposes the connections and the wall through SafeDispose, then drops the set and user
		/// references.
		/// </summary>
		public override void Dispose()
		{
			insertConn.SafeDispose();
			deleteConn.SafeDispose();
			stConn.SafeDispose();
			recentsWall.SafeDispose();
			recentsSet = null;
			CurrentUser = null;
		}

		public bool TrueDestroy { get; set; }
		/// <summary>
		/// Always deactivates, but tears down only when TrueDestroy is set; the flag is reset
		/// first, so each set allows one teardown.
		/// </summary>
		public override Task DestroyAsync()
		{
			IsActive = false;
			if (!TrueDestroy)
			{
				return Task.Delay(0); //do nothing
			}
			TrueDestroy = false;
			return base.DestroyAsync();
		}

		/// <summary>
		/// Queues the action asynchronously; nothing runs if the view model has no dispatcher.
		/// </summary>
		public void RunOnGui(Action act)
		{
			RecentsVM.Dispatcher?.BeginInvoke(act, System.Windows.Threading.DispatcherPriority.Normal);
		}

		/// <summary>
		/// Blocks until the action has run on the dispatcher thread.
		/// </summary>
		public void RunOnGuiBlock(Action act)
		{
			RecentsVM.Dispatcher?.Invoke(act);
		}
	}
}
