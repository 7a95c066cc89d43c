/*
 * Holds the application-wide settings as change-notifying properties and keeps them in an XML file
 * through CommonUtils. Create first tries to deserialize the file at the given path. If that fails
 * it tries the ".bak" copy beside it, and reports first = true when neither could be read. It then
 * stores the path, writes the data once, and subscribes to its own PropertyChanged, so every later
 * real property change rewrites the file. Before each write, a non-empty existing file is copied
 * to the ".bak" path, so the backup holds the state from before the latest save.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.DataStore
{
  /// <summary>
  /// Each read-write property uses the same setter: it returns early when the new value equals the
  /// stored one. PropertyChanged, and with it a save once Create has wired it, therefore fires only
  /// on an actual change. Public read-write properties without XmlIgnore are written by the XML
  /// serializer under their property names, unless an XmlElement attribute names the element.
  /// </summary>
  public class GlobalData : ViewModelBase
  {
    private bool _showNotifications;
    private bool _enableFolderIcons;
    private bool _sendAnonymousLogs;
    private bool _sendMetrics;
    private bool _disableUpdateNotifications;
    private bool _disableUpdateNotificationsForceSet;
    private bool _favoritesCreated;
    private bool _enableFavorites;
    private bool _navBarShrinked;
    private bool _addContClosed;
    /// <summary>
    /// Stores the value of CloudBrowserViewModeList.
    /// </summary>
    private bool _tbViewModeListView;
    /// <summary>
    /// Stores the value of AutologinEnabled.
    /// </summary>
    private bool _salt;
    private SortType _sortMode;
    private UserSortTpye _userSortMode;
    /// <summary>
    /// Stores the value of UserSortDirectionAscending.
    /// </summary>
    private bool _usd;
    private DateTime _lastCrashCollectDate;
    private DateTime _lastGamificationStepDone;
    private GamificatonNotificationInterval _lastGamificatonNotification;
    private bool _enableDesktopNotifications;
    private bool _enableDfo;
    private bool _enableDrive;
    private bool _drmHotfixFaked;
    private DateTime _lastOffice2010FullInitTime;
    private string _lastWhatsNewVersionShown;
    private bool _drmWasEverInited;
    private string _lastLoggedInEmail;
    private string _lastDriveLetter;
    private bool _showContacts;
    private bool _coachmarksTutorialShown;
    private bool _notOnlyMyLinksShown;
    private string _regSavedInfos;
    private string _languageCode;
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
    public bool SendMetricsEnabled
    {
      get { return _sendMetrics; }
      set
      {
        if (_sendMetrics == value)
          return;
        _sendMetrics = value;
        NotifyPropertyChanged("SendMetricsEnabled");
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
    public bool NavigationBarShrinked
    {
      get { return _navBarShrinked; }
      set
      {
        if (_navBarShrinked == value)
          return;
        _navBarShrinked = value;
        NotifyPropertyChanged("NavigationBarShrinked");
      }
    }
    public bool AdditionalContentClosed
    {
      get { return _addContClosed; }
      set
      {
        if (_addContClosed == value)
          return;
        _addContClosed = value;
        NotifyPropertyChanged("AdditionalContentClosed");
      }
    }
    public bool CloudBrowserViewModeList
    {
      get { return _tbViewModeListView; }
      set
      {
        if (_tbViewModeListView == value)
          return;
        _tbViewModeListView = value;
        NotifyPropertyChanged("CloudBrowserViewModeList");
      }
    }
    public bool AutologinEnabled
    {
      get { return _salt; }
      set
      {
        if (_salt == value)
          return;
        _salt = value;
        NotifyPropertyChanged("AutologinEnabled");
      }
    }
    public SortType SortMode
    {
      get { return _sortMode; }
      set
      {
        if (_sortMode == value)
          return;
        _sortMode = value;
        NotifyPropertyChanged("SortMode");
      }
    }
    public UserSortTpye UserSortMode
    {
      get { return _userSortMode; }
      set
      {
        if (_userSortMode == value)
          return;
        _userSortMode = value;
        NotifyPropertyChanged("UserSortMode");
      }
    }
    public bool UserSortDirectionAscending
    {
      get { return _usd; }
      set
      {
        if (_usd == value)
          return;
        _usd = value;
        NotifyPropertyChanged("UserSortDirectionAscending");
      }
    }
    public DateTime LastCrashCollectDate
    {
      get
      {
        return _lastCrashCollectDate;
      }
      set
      {
        // DateTime.Equals compares ticks only and ignores Kind, so assigning the same instant with
        // a different Kind raises no change and causes no save.
        if (DateTime.Equals(_lastCrashCollectDate, value))
          return;

        _lastCrashCollectDate = value;
        NotifyPropertyChanged("LastCrashCollectDate");
      }
    }
    public DateTime LastGamificationStepDone
    {
      get { return _lastGamificationStepDone; }
      set
      {
        if (DateTime.Equals(_lastGamificationStepDone, value))
          return;
        _lastGamificationStepDone = value;
        NotifyPropertyChanged("LastGamificationStepDone");
      }
    }
    public GamificatonNotificationInterval LastGamificationNotification
    {
      get { return _lastGamificatonNotification; }
      set
      {
        if (_lastGamificatonNotification == value)
          return;
        _lastGamificatonNotification = value;
        NotifyPropertyChanged("LastGamificationNotification");
      }
    }
    public bool EnableDesktopNotifications
    {
      get { return _enableDesktopNotifications; }
      set
      {
        if (_enableDesktopNotifications == value)
          return;
        _enableDesktopNotifications = value;
        NotifyPropertyChanged("EnableDesktopNotifications");
      }
    }

    /// <summary>
    /// The value is read from and written to an element named EnableWebDav, so files keep working
    /// if the property is renamed. Changing the attribute would leave existing files' values
    /// unread, and the property would keep its constructor default of false.
    /// </summary>
    [XmlElement("EnableWebDav")]
    public bool EnableDFO
    {
      get { return _enableDfo; }
      set
      {
        if (_enableDfo == value)
          return;
        _enableDfo = value;
        NotifyPropertyChanged("EnableDFO");
      }
    }
    public bool EnableZenlavoDrive
    {
      get { return _enableDrive; }
      set
      {
        if (_enableDrive == value)
          return;
        _enableDrive = value;
        NotifyPropertyChanged("EnableZenlavoDrive");
      }
    }
    public bool DrmHotfixFaked
    {
      get { return _drmHotfixFaked; }
      set
      {
        if (_drmHotfixFaked == value)
          return;
        _drmHotfixFaked = value;
        NotifyPropertyChanged("DrmHotfixFaked");
      }
    }
    public DateTime LastOffice2010FullInitTime
    {
      get { return _lastOffice2010FullInitTime; }
      set
      {
        if (DateTime.Equals(_lastOffice2010FullInitTime, value))
          return;
        _lastOffice2010FullInitTime = value;
        NotifyPropertyChanged("LastOffice2010FullInitTime");
      }
    }

    /// <summary>
    /// This property has no setter, so the XML serializer leaves it out of the file. It returns the
    /// same enum value every time.
    /// </summary>
    public GeneralPopupType LastPopupTypeShown
    {
      get { return GeneralPopupType.GenericWhatsNewLastEnum; }
    }
    public string LastWhatsNewVersionShown
    {
      get { return _lastWhatsNewVersionShown; }
      set
      {
        // The comparison is ordinal and null-aware, so switching between null and "" counts as a
        // change and triggers a save.
        if (string.Equals(_lastWhatsNewVersionShown, value, StringComparison.Ordinal))
          return;
        _lastWhatsNewVersionShown = value;
        NotifyPropertyChanged("LastWhatsNewVersionShown");
      }
    }
    public bool DrmWasEverInited
    {
      get { return _drmWasEverInited; }
      set
      {
        if (_drmWasEverInited == value)
          return;
        _drmWasEverInited = value;
        NotifyPropertyChanged("DrmWasEverInited");
      }
    }
    public string LastLoggedInEmail
    {
      get { return _lastLoggedInEmail; }
      set
      {
        if (string.Equals(_lastLoggedInEmail, value, StringComparison.Ordinal))
          return;
        _lastLoggedInEmail = value;
        NotifyPropertyChanged("LastLoggedInEmail");
      }
    }
    public string LastDriveLetter
    {
      get { return _lastDriveLetter; }
      set
      {
        if (string.Equals(_lastDriveLetter, value, StringComparison.Ordinal))
          return;
        _lastDriveLetter = value;
        NotifyPropertyChanged("LastDriveLetter");
      }
    }
    public bool ShowContacts
    {
      get { return _showContacts; }
      set
      {
        if (_showContacts == value)
          return;
        _showContacts = value;
        NotifyPropertyChanged("ShowContacts");
      }
    }
    public bool CoachmarksTutorialShown
    {
      get { return _coachmarksTutorialShown; }
      set
      {
        if (_coachmarksTutorialShown == value)
          return;
        _coachmarksTutorialShown = value;
        NotifyPropertyChanged("CoachmarksTutorialShown");
      }
    }
    public bool NotOnlyMyLinksShown
    {
      get { return _notOnlyMyLinksShown; }
      set
      {
        if (_notOnlyMyLinksShown == value)
          return;
        _notOnlyMyLinksShown = value;
        NotifyPropertyChanged("NotOnlyMyLinksShown");
      }
    }
    public string RegSavedInfos
    {
      get { return _regSavedInfos; }
      set
      {
        if (string.Equals(_regSavedInfos, value, StringComparison.Ordinal))
          return;
        _regSavedInfos = value;
        NotifyPropertyChanged("RegSavedInfos");
      }
    }
    /// <summary>The two-letter code of the language chosen in the settings; empty for the system's.</summary>
    public string LanguageCode
    {
      get { return _languageCode; }
      set
      {
        if (string.Equals(_languageCode, value, StringComparison.Ordinal))
          return;
        _languageCode = value;
        NotifyPropertyChanged("LanguageCode");
      }
    }

    /// <summary>
    /// The XML serializer calls this parameterless constructor before it reads any elements. These
    /// values are therefore what a loaded object keeps for every element its file lacks. The
    /// PropertyChanged events raised here reach no save handler, because Create subscribes later
    /// and FilePath is still empty.
    /// </summary>
    public GlobalData()
    {
      AutologinEnabled = true;
      NavigationBarShrinked = false;
      AdditionalContentClosed = false;
      DrmHotfixFaked = false;
      LastWhatsNewVersionShown = "10.10.10.10";
      ShowNotifications = true;
      EnableFolderIcons = true;
      SendAnonymousLogsEnabled = true;
      SendMetricsEnabled = true;
      DisableUpdateNotifications = true;
      DisableUpdateNotificationsForceSet = false;
      FavoritesCreated = false;
      EnableFavorites = true;
      LastCrashCollectDate = DateTime.MinValue;
      LastGamificationStepDone = DateTime.MinValue;
      LastGamificationNotification = GamificatonNotificationInterval.None;
      SortMode = SortType.name;
      UserSortMode = UserSortTpye.name;
      UserSortDirectionAscending = true;
      EnableDesktopNotifications = true;
      CloudBrowserViewModeList = true;
      EnableDFO = false;
      EnableZenlavoDrive = false;
      LastOffice2010FullInitTime = DateTime.MinValue;
      DrmWasEverInited = true;
      LastLoggedInEmail = "";
      LastDriveLetter = "";
      ShowContacts = false;
      CoachmarksTutorialShown = false;
      NotOnlyMyLinksShown = false;
      RegSavedInfos = "";
      LanguageCode = "";
    }

    /// <summary>
    /// Does nothing until Create has set FilePath. If the current file exists and has non-zero
    /// length, it replaces any old ".bak" copy. The length check keeps an empty file from
    /// overwriting a usable backup. Exceptions while making the backup are swallowed so that
    /// serialization still runs. Exceptions from Serialize are not caught here and reach the
    /// caller, which after Create is whichever property setter triggered the save.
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
            // File.Copy without the overwrite flag fails when the target exists, so the old backup
            // is deleted first.
            if (File.Exists(bak))
              File.Delete(bak);
            File.Copy(FilePath, bak);
          }
        }
        catch { }
        CommonUtils.Serialize(FilePath, this);
      }
    }
    /// <summary>
    /// XmlIgnore keeps the location of the file out of the file's own contents. The setter is
    /// protected, and within the shown code only Create assigns it.
    /// </summary>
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

    /// <summary>
    /// first starts false, and only tryLoadFromBackup sets it to true, when the ".bak" file cannot
    /// be read either. It stays false when the main file loads, even if the main file holds only
    /// defaults.
    /// </summary>
    internal static GlobalData Create(string path, out bool first)
    {
      first = false;
      bool success;
      var rv = CommonUtils.Deserialize<GlobalData>(path, out success);
      if (!success)
      {
        rv = tryLoadFromBackup(path, out first);
      }
      // The order matters. FilePath must be set before SaveData, which skips saving while the path
      // is empty. The setter's own PropertyChanged reaches no handler yet. The initial save runs
      // before subscribing. After the subscription, a change to any property, FilePath included,
      // rewrites the file.
      rv.FilePath = path;
      rv.SaveData();
      rv.PropertyChanged += (a, b) => rv.SaveData();
      return rv;
    }

    /// <summary>
    /// Reads the ".bak" copy next to path. When that succeeds, it copies the copy back over the
    /// main file, ignoring file-system errors, and leaves first as false. When it fails, it sets
    /// first to true.
    /// </summary>
    private static GlobalData tryLoadFromBackup(string path, out bool first)
    {
      first = false;
      bool success;
      var bakpath = path + ".bak";
      var rv = CommonUtils.Deserialize<GlobalData>(bakpath, out success);
      // For example, with an unreadable main file and a readable ".bak", the backup is copied over
      // the main file here. Create then calls SaveData, which copies that restored file to ".bak"
      // again and serializes the loaded object to the main path.
      if (success)
      {
        try
        {
          if (File.Exists(path))
            File.Delete(path);
          File.Copy(bakpath, path);
        }
        catch { }
      }
      else first = true;
      return rv;
    }
  }
}
