/*
 * Syncs RMS status flags onto tresor view models and runs the selective sync dialog for one
 * tresor. UpdateTresorButtonsAsync marks each RMS-enabled tresor view model, and its sync
 * controller if one exists, as working or broken. turnSelectiveSyncOnAsync builds the dialog
 * window, its view model and a SelectiveSyncModel, and preloads the existing config, mount path
 * and chosen mode. It then logs metrics and shows the dialog modally. On confirmation it either
 * turns sync off or stores the new config and turns sync on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.Windows;

namespace WinGuiV4.GuiModel
{
	public partial class TresorsModel : DestroyableTaskGuard, ISelectedContentHost
	{
		public async Task UpdateTresorButtonsAsync(bool inited)
		{
			try
			{
				// On success every RMS-enabled tresor is marked usable and pending create hints
				// are cleared; on failure the same tresors are all marked broken and the hints are
				// kept.
				if (inited)
				{
					foreach (var tresor in mixedTresorDict)
					{
						if (tresor.Value is TresorViewModel)
						{
							TresorViewModel tvm = tresor.Value as TresorViewModel;
							if(tvm.IsRmsEnabled)
							{
								tvm.IsRmsEnabledButBroken = false;
								HostModel.RaiseDrmStatusChanged();
								// Only some tresors have controllers, so this check keeps the
								// indexer from being called with a missing key.
								if(HostModel.SyncModel.TresorControllers.ContainsKey(tresor.Key))
								{
									HostModel.SyncModel.TresorControllers[tresor.Key].IsRmsUninitialized = false;
								}
							}
						}
					}
					tresorCreateHints.Clear();
				}
				else
				{
					foreach (var tresor in mixedTresorDict)
					{
						if (tresor.Value is TresorViewModel)
						{
							TresorViewModel tvm = tresor.Value as TresorViewModel;
							if (tvm.IsRmsEnabled)
							{
								tvm.IsRmsEnabledButBroken = true;
								HostModel.RaiseDrmStatusChanged();
								if(HostModel.SyncModel.TresorControllers.ContainsKey(tresor.Key))
								{
									HostModel.SyncModel.TresorControllers[tresor.Key].IsRmsUninitialized = true;
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}

		}

		/// <summary>
		/// sender is either a TresorViewModel or a Tuple&lt;bool, object&gt; that carries a flag
		/// and the view model. For the tuple, the flag picks the sync-off preset below and decides
		/// which metrics are logged, and any other sender ends the method silently.
		/// </summary>
		private async Task turnSelectiveSyncOnAsync(object sender)
		{
			var tvm = sender as TresorViewModel;
			bool syncOffByMisToggle = false;
			if (tvm == null)
			{
				var MisToggle = sender as Tuple<bool, object>;
				if (MisToggle != null)
				{
					tvm = MisToggle.Item2 as TresorViewModel;
					syncOffByMisToggle = MisToggle.Item1;
				}
			}

			if (tvm == null)
			{
				return;
			}

			if (!checkIfCanSyncPolicy()) return;

			// For a mounted tresor, browsing is disabled and FolderBrowseDone is set on the view
			// model below.
			var syncedTresor = await CurrentUser.TresorHolder.TresorDict[tvm.Id].IsMounted;

			var config = await CurrentUser.TresorHolder.TresorDict[tvm.Id].GetSelectiveSyncConfig();

			// A config counts as existing only with more than one entry, so null, empty and
			// single-entry dictionaries all count as none; for example, 2 entries gives true and 1
			// gives false.
			var checkConfig = new Func<IDictionary<string, KeyValuePair<bool, bool>>, bool>(
				(configNow) => {
					if (configNow != null && configNow.Count > 1)
						return true;

					return false;
				}
			);

			var dw = new SelectiveSyncConfigWindow()
			{
				HostWindow = App.Current.MainWindow as IDialogHostWindow
			};

			var hadConfig = checkConfig(config);

			var vm = new SelectiveSyncViewModel(
				tvm.Name,
				hadConfig,
				() =>
				{
				},
				(folderPath) =>
				{
					// Rejects network paths, rooted paths with no drive such as "\\folder", drives
					// not listed among the logical drives, relative paths and anything that
					// throws. Only a rooted path on a listed drive is Correct; for example
					// "D:\\Sync" passes when "D:\\" is listed, with case ignored.
					try
					{
						if (System.IO.Path.IsPathRooted(folderPath)
							)
						{
							if (CommonUtils.IsNetworkPath(folderPath))
							{
								return FolderTresorStates.NetworkPath;
							}

							var root = System.IO.Path.GetPathRoot(folderPath);
							if (root == "\\" || root == "/")
							{
								return FolderTresorStates.InaccessiblePath;
							}

							bool found = false;

							foreach (var drive in System.IO.Directory.GetLogicalDrives())
							{
								if (drive.ToLower().Equals(root.ToLower()))
								{
									found = true;
									break;
								}
							}
							if (!found)
							{
								return FolderTresorStates.InaccessiblePath;
							}
						}
						else
						{
							return FolderTresorStates.InaccessiblePath;
						}
					}
					catch (Exception)
					{
						return FolderTresorStates.InaccessiblePath;
					}

					return FolderTresorStates.Correct;
				}
			)
			{
				Dispatcher = new WpfEventDispatcher(dw.Dispatcher),
				IsBrowseEnabled = !syncedTresor,
				FolderBrowseDone = syncedTresor
			};

			dw.DataContext = vm;

			var sm = new SelectiveSyncModel(CurrentUser.TresorHolder.TresorDict[tvm.Id])
			{
				SelectiveSyncVM = vm
			};

			sm.Initialize(CurrentUser);
			if(checkConfig(config))
			{
				sm.SelectiveSyncVM.HasConfig = true;
				sm.SelectiveSyncVM.Initializing = true;
			}

			// The folder path is prefilled when the tresor is mounted now or was mounted before;
			// otherwise it keeps the view model's value.
			var wasOnline = await CurrentUser.TresorHolder.TresorDict[tvm.Id].IsMounted;
			if (!wasOnline)
			{
				wasOnline = await CurrentUser.TresorHolder.TresorDict[tvm.Id].WasMounted;
			}

			if (wasOnline)
			{
				sm.SelectiveSyncVM.FolderPath = await CurrentUser.TresorHolder.TresorDict[tvm.Id].GetMountPath();
			}

			// Preselects one of the three options: sync none for a toggle-off, otherwise selective
			// sync, with the other two cleared.
			if(syncOffByMisToggle)
			{
				sm.SelectiveSyncVM.SyncNoneSelected = true;
				sm.SelectiveSyncVM.SelectiveSyncSelected = false;
				sm.SelectiveSyncVM.SyncAllSelected = false;
				sm.SelectiveSyncVM.SyncNoneSelected = true;
			}
			else
			{
				sm.SelectiveSyncVM.SelectiveSyncSelected = true;
				sm.SelectiveSyncVM.SyncNoneSelected = false;
				sm.SelectiveSyncVM.SyncAllSelected = false;
				sm.SelectiveSyncVM.SelectiveSyncSelected = true;
			}

			AsyncExtension.CallALongRunningProcess(() =>
			{
				UserSessionLogger.Instance.LogMetricAlways(WinGuiV4.Utilities.ExtendedMetricsType.ExtendedMetrics_v3_SelectiveSync_WindowOpened);
			});
			UserSessionLogger.Instance.LogMetricAlways(WinGuiV4.Utilities.ExtendedMetricsType.ExtendedMetrics_v3_SelectiveSync_WindowOpened);

			var result = await (App.Current.MainWindow as IDialogHostWindow).ShowModalDialogQuestionAsync(dw);
			try
			{
				// Metrics record the change from how the dialog was opened to the option chosen;
				// nothing is logged without a prior config, and sync-off choices also record y or
				// n for deleting local files.
				if (syncOffByMisToggle && hadConfig)
				{
					if (sm.SelectiveSyncVM.SyncNoneSelected)
					{
						UserSessionLogger.Instance.LogMetricAlways(WinGuiV4.Utilities.ExtendedMetricsType.ExtendedMetrics_v3_SelectiveSync_SyncOff_SyncOff, new Dictionary<string, string>(){{"deleteLocalFiles", (sm.SelectiveSyncVM.AlsoDeleteLocal ? "y" : "n")}} );
							
					}
					else if (sm.SelectiveSyncVM.SyncAllSelected)
					{
					    UserSessionLogger.Instance.LogMetricAlways(WinGuiV4.Utilities.ExtendedMetricsType.ExtendedMetrics_v3_SelectiveSync_SyncOff_SyncOn);
					}
					else if (sm.SelectiveSyncVM.SelectiveSyncSelected)
					{
                            UserSessionLogger.Instance.LogMetricAlways(WinGuiV4.Utilities.ExtendedMetricsType.ExtendedMetrics_v3_SelectiveSync_SyncOff_EditConfig);
					}
				}
				else if (hadConfig)
				{
					if (sm.SelectiveSyncVM.SyncNoneSelected)
					{
						UserSessionLogger.Instance.LogMetricAlways(WinGuiV4.Utilities.ExtendedMetricsType.ExtendedMetrics_v3_SelectiveSync_EditConfig_SyncOff, new Dictionary<string, string>() { { "deleteLocalFiles", (sm.SelectiveSyncVM.AlsoDeleteLocal ? "y" : "n") } });
					}
					else if (sm.SelectiveSyncVM.SyncAllSelected)
					{
						UserSessionLogger.Instance.LogMetricAlways(WinGuiV4.Utilities.ExtendedMetricsType.ExtendedMetrics_v3_SelectiveSync_EditConfig_SyncOn);
					}
					else if (sm.SelectiveSyncVM.SelectiveSyncSelected)
					{
						UserSessionLogger.Instance.LogMetricAlways(WinGuiV4.Utilities.ExtendedMetricsType.ExtendedMetrics_v3_SelectiveSync_EditConfig_EditConfig);
					}
				}
			}
			catch
			{
			}

			if (result.IsTrue())
			{
				SelectiveSyncConfig ssc;

				// Choosing sync none, or selecting no folders, turns sync off and can also delete
				// local files.
				if (sm.SelectiveSyncVM.SyncNoneSelected || sm.SelectiveSyncVM.NothingSelected())
				{
					turnSyncOffAsync(tvm, sm.SelectiveSyncVM.AlsoDeleteLocal, true);
				}
				else
				{
					ssc = null;
					// The first DoTaskAsync is awaited before the second one starts, and ssc
					// passes between them through the closure. The second task turns sync on for
					// the chosen folder and also pushes the config to the tresor's controller if
					// it has one.
					await DoTaskAsync(
						() =>
						{
							bool success = sm.SetConfig(ref ssc);
							if (success)
							{
								CurrentUser.TresorHolder.TresorDict[tvm.Id].SelectiveSyncConfig = ((IDictionary<string, KeyValuePair<bool, bool>>)(ssc as IDictionary));
							}
						});

					await DoTaskAsync(
						() =>
						{
							turnSyncOnAsync(tvm, sm.SelectiveSyncVM.FolderPath);
							CurrentUser.TresorHolder.TresorDict[tvm.Id].SelectiveSyncConfig = ((IDictionary<string, KeyValuePair<bool, bool>>)(ssc as IDictionary));
							if (HostModel.SyncModel.TresorControllers.ContainsKey(tvm.Id))
								HostModel.SyncModel.TresorControllers[tvm.Id].SelectiveSyncConfiguration = ssc;
						});
				}
			}
		}
	}
}
