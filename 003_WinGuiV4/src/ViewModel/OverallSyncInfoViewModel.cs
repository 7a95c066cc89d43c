using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DotNetApiInterface;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// What all the tresors of the user sync now, summed over the tresors (shown in the main window and the tray).
    /// </summary>
    public class OverallSyncInfoViewModel : ViewModelBase
    {
        private class TresorPart
        {
            public long Downloading;
            public long Uploading;
            public long IndexingAndResolving;
            public bool BeforeSync;
            public List<SyncingFile> NetworkEntries;
        }

        private readonly Dictionary<ulong, TresorPart> parts = new Dictionary<ulong, TresorPart>();

        public OverallSyncInfoViewModel()
        {
            NetworkSyncingFileList = new ObservableCollection<SyncingFile>();
        }

        private int adhocDownloadingEntries;
        public int AdhocDownloadingEntries
        {
            get { return adhocDownloadingEntries; }
            set
            {
                if (Equals(adhocDownloadingEntries, value))
                    return;
                adhocDownloadingEntries = value;
                NotifyPropertyChanged("AdhocDownloadingEntries");
            }
        }

        private int adhocUploadingEntries;
        public int AdhocUploadingEntries
        {
            get { return adhocUploadingEntries; }
            set
            {
                if (Equals(adhocUploadingEntries, value))
                    return;
                adhocUploadingEntries = value;
                NotifyPropertyChanged("AdhocUploadingEntries");
            }
        }

        private ObservableCollection<SyncingFile> adhocDownloadingFileList;
        public ObservableCollection<SyncingFile> AdhocDownloadingFileList
        {
            get { return adhocDownloadingFileList; }
            set
            {
                if (Equals(adhocDownloadingFileList, value))
                    return;
                adhocDownloadingFileList = value;
                NotifyPropertyChanged("AdhocDownloadingFileList");
            }
        }

        private ObservableCollection<SyncingFile> adhocUploadingFileList;
        public ObservableCollection<SyncingFile> AdhocUploadingFileList
        {
            get { return adhocUploadingFileList; }
            set
            {
                if (Equals(adhocUploadingFileList, value))
                    return;
                adhocUploadingFileList = value;
                NotifyPropertyChanged("AdhocUploadingFileList");
            }
        }

        public ObservableCollection<SyncingFile> NetworkSyncingFileList { get; private set; }

        public long SyncingFileCount
        {
            get { return parts.Values.Sum(x => x.Downloading + x.Uploading); }
        }

        public long IndexingAndResolvingCount
        {
            get { return parts.Values.Sum(x => x.IndexingAndResolving); }
        }

        public bool AnyTresorBeforeSync
        {
            get { return parts.Values.Any(x => x.BeforeSync); }
        }

        public void UpdateSyncBasedOnTresor(IRuntimeId tresorId, long downloadingFiles, long uploadingFiles, long indexingAndResolvingEntries, bool beforeSync, List<SyncingFile> networkEntries)
        {
            parts[tresorId.Id] = new TresorPart
            {
                Downloading = downloadingFiles,
                Uploading = uploadingFiles,
                IndexingAndResolving = indexingAndResolvingEntries,
                BeforeSync = beforeSync,
                NetworkEntries = networkEntries ?? new List<SyncingFile>()
            };
            changed();
        }

        public void RemoveSyncBasedOnTresor(IRuntimeId tresorId)
        {
            if (parts.Remove(tresorId.Id))
                changed();
        }

        private void changed()
        {
            NetworkSyncingFileList.Clear();
            foreach (var file in parts.Values.SelectMany(x => x.NetworkEntries))
                NetworkSyncingFileList.Add(file);
            NotifyPropertyChanged("SyncingFileCount");
            NotifyPropertyChanged("IndexingAndResolvingCount");
            NotifyPropertyChanged("AnyTresorBeforeSync");
        }
    }

    /// <summary>
    /// A file being synced, with its progress.
    /// </summary>
    public class SyncingFile
    {
        public SyncingFile(string relPath, double progress)
        {
            RelPath = relPath;
            Progress = progress;
        }

        public string RelPath { get; private set; }

        public double Progress { get; private set; }

        public string Name
        {
            get { return System.IO.Path.GetFileName(RelPath); }
        }
    }
}
