/*
 * Keeps a smaller settings set plus two keyed collections, persisted to XML the same way
 * GlobalData is: load from a path, fall back to the ".bak" copy, then save on each change. Create
 * also subscribes to OnItemChanged on SavedMountHints and TresorSyncEnableds. Adding, replacing or
 * removing an entry inside them goes through no property setter and raises no PropertyChanged.
 * MySerializableDictionary stores its pairs as a list of Key/Value items, because the XML
 * serializer cannot write IDictionary types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.DataStore
{
  public class GuiData : ViewModelBase
  {
    private bool _showNotifications;
    private bool _enableFolderIcons;
    private bool _sendAnonymousLogs;
    private bool _disableUpdateNotifications;
    private bool _disableUpdateNotificationsForceSet;
    private string _lastTresorBasePath;
    private MySerializableDictionary<string, string> _savedMountHints;
    private MySerializableDictionary<string, bool> _tresorSyncEnableds;
    private bool _favoritesCreated;
    private bool _enableFavorites;
    private bool _unpauseNotify;
    private string _filePath;

    public bool ShowNotifications
    {
      get { return _showNotifications; }
      set
      {
        if (_showNotifications == value)
          return;
        _showNotifications = value;
        NotifyPropertyChanged("ShowNotifications");
      }
    }
    public bool EnableFolderIcons
    {
      get { return _enableFolderIcons; }
      set
      {
        if (_enableFolderIcons == value)
          return;
        _enableFolderIcons = value;
        NotifyPropertyChanged("EnableFolderIcons");
      }
    }
    public bool SendAnonymousLogsEnabled
    {
      get { return _sendAnonymousLogs; }
      set
      {
        if (_sendAnonymousLogs == value)
          return;
        _sendAnonymousLogs = value;
        NotifyPropertyChanged("SendAnonymousLogsEnabled");
      }
    }
    public bool DisableUpdateNotifications
    {
      get { return _disableUpdateNotifications; }
      set
      {
        if (_disableUpdateNotifications == value)
          return;
        _disableUpdateNotifications = value;
        NotifyPropertyChanged("DisableUpdateNotifications");
      }
    }
    public bool DisableUpdateNotificationsForceSet
    {
      get { return _disableUpdateNotificationsForceSet; }
      set
      {
        if (_disableUpdateNotificationsForceSet == value)
          return;
        _disableUpdateNotificationsForceSet = value;
        NotifyPropertyChanged("DisableUpdateNotificationsForceSet");
      }
    }
    public string LastTresorBasePath
    {
      get { return _lastTresorBasePath; }
      set
      {
        if (string.Equals(_lastTresorBasePath, value, StringComparison.Ordinal))
          return;
        _lastTresorBasePath = value;
        NotifyPropertyChanged("LastTresorBasePath");
      }
    }
    public MySerializableDictionary<string, string> SavedMountHints
    {
      get { return _savedMountHints; }
      set
      {
        // Only assigning a different instance counts as a change. Edits to the entries of the
        // current instance reach disk only through the OnItemChanged handler that Create attaches
        // to the instance present at that time.
        if (ReferenceEquals(_savedMountHints, value))
          return;
        _savedMountHints = value;
        NotifyPropertyChanged("SavedMountHints");
      }
    }
    public MySerializableDictionary<string, bool> TresorSyncEnableds
    {
      get { return _tresorSyncEnableds; }
      set
      {
        if (ReferenceEquals(_tresorSyncEnableds, value))
          return;
        _tresorSyncEnableds = value;
        NotifyPropertyChanged("TresorSyncEnableds");
      }
    }

    public bool FavoritesCreated
    {
      get { return _favoritesCreated; }
      set
      {
        if (_favoritesCreated == value)
          return;
        _favoritesCreated = value;
        NotifyPropertyChanged("FavoritesCreated");
      }
    }
    public bool EnableFavorites
    {
      get { return _enableFavorites; }
      set
      {
        if (_enableFavorites == value)
          return;
        _enableFavorites = value;
        NotifyPropertyChanged("EnableFavorites");
      }
    }
    public bool UnpauseNotify
    {
      get { return _unpauseNotify; }
      set
      {
        if (_unpauseNotify == value)
          return;
        _unpauseNotify = value;
        NotifyPropertyChanged("UnpauseNotify");
      }
    }
    
    /// <summary>
    /// The dictionaries created here stay in place when a loaded file has no element for them.
    /// Create can therefore subscribe to their events without checking for null.
    /// </summary>
    public GuiData()
    {
      ShowNotifications = true;
      EnableFolderIcons = true;
      SendAnonymousLogsEnabled = true;
      DisableUpdateNotifications = true;
      DisableUpdateNotificationsForceSet = false;
      FavoritesCreated = false;
      EnableFavorites = true;
      UnpauseNotify = false;

      LastTresorBasePath = ContextEnvironment.DefaultTresorPath;
      SavedMountHints = new MySerializableDictionary<string, string>();
      TresorSyncEnableds = new MySerializableDictionary<string, bool>();
    }
    
    /// <summary>
    /// Follows the same backup-then-serialize steps as GlobalData.SaveData. It does nothing while
    /// FilePath is empty, skips the backup for a missing or zero-length file, and swallows errors
    /// from the backup step only.
    /// </summary>
    private void SaveData()
    {
      if (!string.IsNullOrEmpty(FilePath))
      {
        try
        {
          //Make a backup
          if (File.Exists(FilePath) && new FileInfo(FilePath).Length != 0)
          {
            var bak = FilePath + ".bak";
            if (File.Exists(bak))
              File.Delete(bak);
            File.Copy(FilePath, bak);
          }
        }
        catch { }
        CommonUtils.Serialize(FilePath, this);
      }
    }
    [XmlIgnore]
    public string FilePath
    {
      get { return _filePath; }
      protected set
      {
        if (string.Equals(_filePath, value, StringComparison.Ordinal))
          return;
        _filePath = value;
        NotifyPropertyChanged("FilePath");
      }
    }

    [Obsolete("This method is obsolete. Use core's LocalProfile additional data interface (UserData in UserSpecificObjects) instead.")]
    internal static GuiData Create(string path)
    {
      bool success;
      var rv = CommonUtils.Deserialize<GuiData>(path, out success);
      if (!success)
      {
        rv = tryLoadFromBackup(path);
      }
      rv.FilePath = path;
      rv.SaveData();
      rv.PropertyChanged += (a, b) => rv.SaveData();
      rv.SavedMountHints.OnItemChanged += a => rv.SaveData();
      rv.TresorSyncEnableds.OnItemChanged += a => rv.SaveData();
      return rv;
    }

    private static GuiData tryLoadFromBackup(string path)
    {
      bool success;
      var bakpath = path + ".bak";
      return CommonUtils.Deserialize<GuiData>(bakpath, out success);
    }
  }
  
  /// <summary>
  /// Each lookup is a linear scan of Items that compares keys with object.Equals, and the first
  /// matching item wins. Items is public and serialized as-is, so a loaded file can contain
  /// repeated keys.
  /// </summary>
  public class MySerializableDictionary<TKey, TValue> where TKey : class
  {
    public class DictItem
    {
      public TKey Key { get; set; }
      public TValue Value { get; set; }
    }

    /// <summary>
    /// Each list entry is written as an element named Item, holding Key and Value children.
    /// </summary>
    [XmlArrayItem("Item")]
    public List<DictItem> Items { get; set; }
    public MySerializableDictionary()
    {
      Items = new List<DictItem>();
    }

    /// <summary>
    /// Only the first item with an equal key is removed. OnItemChanged is raised even when no item
    /// matched, with null as its argument. The handlers attached in GuiData.Create ignore the
    /// argument and save in both cases.
    /// </summary>
    public void Remove(TKey key)
    {
      var toRemove = Items.ToArray().FirstOrDefault(x => Equals(x.Key, key));
      if (toRemove != null)
        Items.Remove(toRemove);
      OnItemChanged.SafeInvoke(toRemove);
    }
    public bool ContainsKey(TKey key)
    {
      // Unlike the other members, this calls Equals on each stored key rather than the static
      // object.Equals.
      return Items.Any(x => x.Key.Equals(key));
    }
    [XmlIgnore]
    public TValue this[TKey key]
    {
      // A missing key returns default(TValue), which is null for string values and false for bool
      // values. For TresorSyncEnableds, a missing key and a stored false therefore read the same.
      get
      {
        var item = Items.FirstOrDefault(x => Equals(x.Key, key));
        return item != null ? item.Value : default(TValue);
      }
      // The setter adds a new item when the key is absent and otherwise overwrites the existing
      // item's value. It raises OnItemChanged every time, even when the value is unchanged. For
      // example, setting hints["A"] = "x" on an empty dictionary adds one item. Setting hints["A"]
      // = "y" then updates that same item, so the count stays at one. Each of the two sets
      // triggers a save through GuiData.
      set
      {
        var item = Items.FirstOrDefault(x => Equals(x.Key, key));
        if (item == null)
          Items.Add(item = new DictItem() { Key = key });
        item.Value = value;
        OnItemChanged.SafeInvoke(item);
      }
    }

    /// <summary>
    /// Carries the added, updated or removed item, or null from a Remove that found nothing.
    /// GuiData.Create subscribes to this event to persist entry-level edits.
    /// </summary>
    public event Action<DictItem> OnItemChanged;
  }
}
