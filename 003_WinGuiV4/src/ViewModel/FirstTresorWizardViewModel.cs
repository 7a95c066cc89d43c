/*
 * Backs one entry in a folder-selection wizard. Each instance holds a folder path, an icon, a
 * selection flag and a size, and reports selection changes to a shared FavoritesWizardViewModel
 * host. The host owns SelectedTresorCount, which each instance raises or lowers as its IsChecked
 * flips. The count therefore stays right only if IsChecked changes go through the setter. The
 * path-based constructor also swaps the icon on selection and asks the host to recalculate sizes.
 * It starts a folder-size computation whose result lands in SizeInBytes, after which the host
 * recalculates and re-runs its auto-tick. The host-only constructor builds a fixed, non-checkable
 * entry for the original default location.
 */
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using WinGuiV4.Properties;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    public class FirstTresorWizardViewModel : ViewModelBase
    {
        /// <summary>
        /// Icon captured at construction. Unchecking a path-based entry puts FolderImage back to
        /// this value after checking replaced it.
        /// </summary>
        private ImageSource savedFolderImage;   //For later restoring

        #region properties

        private string _saveName;
        public string TresorFutureName
        {
            get { return _saveName;}
            set
            {
                if (string.Equals(_saveName, value, StringComparison.Ordinal))
                    return;
                _saveName = value;
                NotifyPropertyChanged("TresorFutureName");
            }
        }

        private long? _size;
        public long? SizeInBytes
        {
            get { return _size; }
            set
            {
                if (Equals(_size, value)) return;
                _size = value;
                // Size is derived from SizeInBytes, so it is re-announced here; otherwise bindings
                // to the formatted text would keep showing the old value.
                NotifyPropertyChanged("Size");
                NotifyPropertyChanged("SizeInBytes");
            }
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                // The early return on an unchanged value matters because the constructors'
                // IsChecked callbacks adjust the host's count. A repeated true would otherwise
                // count twice.
                if (_isChecked == value) return;
                _isChecked = value;
                NotifyPropertyChanged("IsChecked");
            }
        }

        private bool _canBeChecked;
        public bool CanBeChecked
        {
            get { return _canBeChecked; }
            set
            {
                if (_canBeChecked == value) return;
                _canBeChecked = value;
                NotifyPropertyChanged("CanBeChecked");
            }
        }

        private ImageSource _folderImage;
        public ImageSource FolderImage
        {
            get { return _folderImage; }
            set
            {
                if (Equals(_folderImage, value)) return;
                _folderImage = value;
                NotifyPropertyChanged("FolderImage");
            }
        }

        private FavoritesWizardViewModel _host;
        public FavoritesWizardViewModel Host
        {
            get { return _host; }
            set
            {
                if (Equals(_host, value)) return;
                _host = value;
                NotifyPropertyChanged("Host");
            }
        }

        private string _path;
        public string Path
        {
            get { return _path; }
            set
            {
                if (string.Equals(_path, value, StringComparison.Ordinal)) return;
                _path = value;
                NotifyPropertyChanged("Path");
            }
        }

        private bool _isDefaultTresor;
        public bool IsDefaultTresor
        {
            get { return _isDefaultTresor; }
            set
            {
                if (_isDefaultTresor == value) return;
                _isDefaultTresor = value;
                NotifyPropertyChanged("IsDefaultTresor");
            }
        }

        /// <summary>
        /// Display form of SizeInBytes, formatted by CommonUtils.FormatBytes with "MB". It is an
        /// empty string while the size is still unknown, for example before the folder-size
        /// computation completes.
        /// </summary>
        public string Size
        {
            get
            {
                if (SizeInBytes.HasValue)
                {
                    return CommonUtils.FormatBytes(SizeInBytes.Value, "MB");
                }
                return "";
            }
        }

        #endregion properties

        #region ctor

        /// <summary>
        /// Creates a virtual Tresor item in the GUI, which will be the default path for the Tresor
        /// </summary>
        public FirstTresorWizardViewModel(FavoritesWizardViewModel host)
        {
            IsDefaultTresor = false;
            Path = ContextEnvironment.OriginalDefaultTresorPath;
            // The default entry starts with folder_icon.png and keeps it, while path-based entries
            // start with folder_icon_default.png and switch only when checked.
            FolderImage = new BitmapImage(new Uri("pack://application:,,,/Images/folder_icon.png"));
            savedFolderImage = FolderImage;
            CanBeChecked = false;
            Host = host;
            // Host is assigned just above because this callback dereferences it on every IsChecked
            // change. Unlike the path-based entry, it does not ask the host to recalculate sizes.
            this.OnPropertyChanged(x => x.IsChecked, () =>
            {
                if (IsChecked)
                {
                    Host.SelectedTresorCount += 1;
                }
                else
                {
                    Host.SelectedTresorCount -= 1;
                }
            });

        }

        /// <summary>
        /// Creates a FirstTresorWizardViewModel, which is bound to a folder on disk, stores the saved folder image
        /// and adds bindings to its IsChecked property
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="host"></param>
        public FirstTresorWizardViewModel(string folderPath, FavoritesWizardViewModel host)
        {
            Path = folderPath;
            FolderImage = new BitmapImage(new Uri("pack://application:,,,/Images/folder_icon_default.png"));
            savedFolderImage = FolderImage;
            CanBeChecked = true;
            Host = host;
            // Checking and unchecking both adjust the host's count by one and then trigger
            // RecalculateSizes, so the host's totals follow each selection change.
            this.OnPropertyChanged(x => x.IsChecked, () =>
            {
                    if (IsChecked)
                    {
                        //Change the icon, increase count of selected items, and recalculate sizes
                        FolderImage = new BitmapImage(new Uri("pack://application:,,,/Images/folder_icon.png"));
                        Host.SelectedTresorCount += 1;
                        Host.RecalculateSizes();
                    }
                    else
                    {
                        //Restore the icon, decrease count of selected items, and recalculate sizes
                        Host.SelectedTresorCount -= 1;
                        FolderImage = savedFolderImage;
                        Host.RecalculateSizes();
                    }
            });
            //Asynchronously calculate folder size
            AsyncExtension.CallALongRunningProcess(() => CommonUtils.GetFolderSize(Path), (res) =>
            {
                SizeInBytes = res;
                Host.RecalculateSizes();
                Host.ReAutoTick();
            }, null);
        }

        #endregion ctor
    }
}
