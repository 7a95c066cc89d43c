using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;
using WinGuiV4.ZenlavoModel;

namespace WinGuiV4.GuiModel
{
    /// <summary>
    /// The selective sync set-up of a tresor: folder relative path to (sync on, apply to new subfolders), as the core's
    /// selective sync map holds it.
    /// </summary>
    public class SelectiveSyncConfig : Dictionary<string, KeyValuePair<bool, bool>>
    {
    }

    /// <summary>
    /// Fills the selective sync tree of a tresor from its cloud folders and its present set-up, loads the subfolders of an
    /// expanded folder, and writes the checked folders back to the tresor.
    /// </summary>
    public class SelectiveSyncModel
    {
        private readonly TresorModel tresor;
        private CloudBrowserOperations cloudOperations;
        private IDictionary<string, KeyValuePair<bool, bool>> oldConfig;

        public SelectiveSyncModel(TresorModel tresor)
        {
            this.tresor = tresor;
        }

        public SelectiveSyncViewModel SelectiveSyncVM { get; set; }

        public void Initialize(UserSpecificObjects currentUser)
        {
            cloudOperations = new CloudBrowserOperations(tresor, currentUser);
            SelectiveSyncVM.ExpandItemCommand = new DelegateCommand(item => loadChildrenAsync(item as SelectiveSyncItemViewModel));
            Task.Run(async () =>
            {
                try
                {
                    oldConfig = await tresor.GetSelectiveSyncConfig();
                }
                catch (Exception e)
                {
                    currentUser.Global.Log(true, "Failed to get the selective sync config of the tresor!", e, WinguiErrorCodes.SelectiveSyncError, LogSeverity.Error);
                }
                var names = loadFolderNames("");
                runOnGui(() =>
                {
                    foreach (var name in names)
                        SelectiveSyncVM.Items.Add(createItem(name, name, null));
                    SelectiveSyncVM.Initializing = false;
                });
            });
        }

        /// <summary>Writes the set-up of the tree to the tresor. False if the tresor refused it.</summary>
        public bool SetConfig(ref SelectiveSyncConfig config)
        {
            config = new SelectiveSyncConfig();
            if (!SelectiveSyncVM.SyncAllSelected)
            {
                config[""] = new KeyValuePair<bool, bool>(true, false);
                foreach (var item in SelectiveSyncVM.Items)
                    addToConfig(item, config);
            }
            var err = tresor.SetSelectiveSync(null, config);
            if (err != null && err.IsError)
            {
                tresor.CurrentUser.Global.Log(true, "Failed to set the selective sync config of the tresor! " + err.ErrorString, WinguiErrorCodes.SelectiveSyncError, LogSeverity.Error, err);
                return false;
            }
            return true;
        }

        private static void addToConfig(SelectiveSyncItemViewModel item, SelectiveSyncConfig config)
        {
            if (item.RelPath == null)
                return;
            config[item.RelPath] = new KeyValuePair<bool, bool>(item.IsChecked != false, item.IsChecked == true);
            if (!item.IsLoaded)
                return;
            foreach (var child in item.Children)
                addToConfig(child, config);
        }

        private SelectiveSyncItemViewModel createItem(string name, string relPath, SelectiveSyncItemViewModel parent)
        {
            bool? isChecked;
            KeyValuePair<bool, bool> entry;
            if (oldConfig != null && oldConfig.Count > 0)
            {
                // a folder missing from the set-up syncs if its parent (the root: "") syncs with its new subfolders
                if (oldConfig.TryGetValue(relPath, out entry))
                    isChecked = entry.Value ? true : entry.Key ? (bool?) null : false;
                else
                    isChecked = parent != null ? parent.IsChecked == true : oldConfig.TryGetValue("", out entry) && entry.Value;
            }
            else
                isChecked = parent == null || parent.IsChecked == true;
            var item = new SelectiveSyncItemViewModel(name, relPath, parent, isChecked);
            // a stand-in child, so that the folder can be expanded before its subfolders are loaded
            item.Children.Add(new SelectiveSyncItemViewModel(null, null, item, isChecked));
            item.PropertyChanged += item_PropertyChanged;
            return item;
        }

        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked")
                SelectiveSyncVM.OnSelectionChanged();
        }

        private void loadChildrenAsync(SelectiveSyncItemViewModel item)
        {
            if (item == null || item.IsLoaded)
                return;
            item.IsLoaded = true;
            Task.Run(() =>
            {
                var names = loadFolderNames(item.RelPath);
                runOnGui(() =>
                {
                    item.Children.Clear();
                    foreach (var name in names)
                        item.Children.Add(createItem(name, System.IO.Path.Combine(item.RelPath, name), item));
                });
            });
        }

        /// <summary>The names of the subfolders of a cloud folder of the tresor; none if it cannot be read.</summary>
        private List<string> loadFolderNames(string relPath)
        {
            var names = new List<string>();
            try
            {
                IDirectoryTransactions dir;
                var err = cloudOperations.GetFreshDirectory(relPath, out dir);
                if (err.IsError || dir == null)
                {
                    tresor.CurrentUser.Global.Log(true, "Failed to get directory for selective sync tree! " + err.ErrorString, WinguiErrorCodes.SelectiveSyncError, LogSeverity.Error, err);
                    return names;
                }
                using (dir)
                {
                    names.AddRange(dir.ReadLockAction(rl => rl.GetChildrenNames())
                        .Where(x => x.Item2 == PathType.Folder && !x.Item1.ToLower().Contains(".zenlavo"))
                        .Select(x => x.Item1));
                }
            }
            catch (Exception e)
            {
                tresor.CurrentUser.Global.Log(true, "Something went really wrong when loading selective sync tree item!", e, WinguiErrorCodes.SelectiveSyncError, LogSeverity.Error);
            }
            return names;
        }

        private void runOnGui(Action act)
        {
            if (SelectiveSyncVM.Dispatcher != null)
                SelectiveSyncVM.Dispatcher.BeginInvoke(act, DispatcherPriority.Normal);
        }
    }
}
