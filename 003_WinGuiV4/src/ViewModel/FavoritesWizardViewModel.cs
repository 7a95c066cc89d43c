using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The first-tresor wizard (FavoritesWizard): the default tresor and the user's favourite folders, each of which may
    /// become a tresor. Once every folder's size is known the smallest ones that fit into the free storage are ticked.
    /// </summary>
    public class FavoritesWizardViewModel : ViewModelBase
    {
        private readonly long freeBytes;
        private bool autoTicked;

        public FavoritesWizardViewModel(IEnumerable<string> folderPaths, long freeBytes)
        {
            this.freeBytes = freeBytes;
            Items = new ObservableCollection<FirstTresorWizardViewModel>();
            Items.Add(new FirstTresorWizardViewModel(this) { IsDefaultTresor = true, TresorFutureName = System.IO.Path.GetFileName(ContextEnvironment.OriginalDefaultTresorPath) });
            foreach (var path in folderPaths)
                Items.Add(new FirstTresorWizardViewModel(path, this) { TresorFutureName = System.IO.Path.GetFileName(path) });
        }

        public ObservableCollection<FirstTresorWizardViewModel> Items { get; private set; }

        private int selectedTresorCount;
        public int SelectedTresorCount
        {
            get { return selectedTresorCount; }
            set
            {
                if (selectedTresorCount == value)
                    return;
                selectedTresorCount = value;
                NotifyPropertyChanged("SelectedTresorCount");
            }
        }

        private long selectedBytes;
        /// <summary>The size of the ticked folders.</summary>
        public string SelectedSize
        {
            get { return CommonUtils.FormatBytes(selectedBytes, "MB"); }
        }

        public void RecalculateSizes()
        {
            selectedBytes = Items.Where(i => i.IsChecked && i.SizeInBytes.HasValue).Sum(i => i.SizeInBytes.Value);
            NotifyPropertyChanged("SelectedSize");
        }

        /// <summary>When the last folder size came in: ticks the smallest folders that fit into the free storage (once).</summary>
        public void ReAutoTick()
        {
            var folders = Items.Where(i => i.CanBeChecked).ToList();
            if (autoTicked || folders.Any(i => !i.SizeInBytes.HasValue))
                return;
            autoTicked = true;
            folders.Sort(new SizeTresorWizardComparer());
            long total = 0;
            foreach (var folder in folders)
            {
                total += folder.SizeInBytes.Value;
                folder.IsChecked = total <= freeBytes;
            }
        }
    }
}
