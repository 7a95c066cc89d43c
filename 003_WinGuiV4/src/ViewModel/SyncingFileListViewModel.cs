/*
 * Keeps the files being synced in a dictionary keyed by string and mirrors its values into an
 * observable collection that a view can bind to. Callers update SyncingFileList and then call
 * RefreshView to rebuild the bound collection. Changing the dictionary alone raises no
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace WinGuiV4.ViewModel
{
  public class SyncFileObj
  {
    public string Content { get; set; }

    /// <summary>
    /// Returning Content lets lists that display the object directly show its text.
    /// </summary>
    public override string ToString()
    {
      return Content;
    }
  }

  public class SyncingFileListViewModel : ViewModelBase
  {
    private Dictionary<string, SyncFileObj>  _syncingFileList;
    private ObservableCollection<SyncFileObj>    _syncingFileListView;
    private DateTime lastRefresh;

    public Dictionary<string, SyncFileObj> SyncingFileList
    {
      get { return _syncingFileList; }
      set
      {
        if (_syncingFileList == value) return;
        _syncingFileList = value;
        NotifyPropertyChanged("SyncingFileList");
      }
    }

    public ObservableCollection<SyncFileObj> SyncingFileListView
    {
      get { return _syncingFileListView; }
      set
      {
        if (_syncingFileListView == value) return;
        _syncingFileListView = value;
        NotifyPropertyChanged("SyncingFileListView");
      }
    }

    /// <summary>
    /// Rebuilds from scratch, so each call raises one reset plus one add per item. The order
    /// follows dictionary enumeration, and both collections must be non-null for this to run.
    /// </summary>
    public void RefreshView()
    {
      SyncingFileListView.Clear();
      foreach (var item in SyncingFileList)
      {
        SyncingFileListView.Add(item.Value);
      }
      lastRefresh = DateTime.Now;
    }

    public SyncingFileListViewModel()
    {
      SyncingFileList      = new Dictionary<string, SyncFileObj>();
      SyncingFileListView  = new ObservableCollection<SyncFileObj>();
      lastRefresh          = DateTime.Now;
    }
  }
}
