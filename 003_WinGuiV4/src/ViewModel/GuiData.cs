/*
 * Holds user settings and writes them back to their file whenever they change. Each property
 * raises a change notification only when its value really changes. Create loads an instance from a
 * file, saves it at once, and then subscribes so that any property change, or any item change in
 * the two dictionaries, triggers a full re-serialization. MySerializableDictionary keeps key/value
 * pairs in a plain list so the XML serializer can write them; lookups are linear, and an event
 * fires on every set or remove.
 */
using DotNetApiInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using WinGuiV4.Utilities;
using System.Xml.Serialization;

namespace WinGuiV4.ViewModel
{
	public class MySerializableDictionary<TKey,TValue> where TKey : class
	{
		[XmlArrayItem("Item")]
		public List<DictItem> Items { get; set;}
		public MySerializableDictionary()
		{
			Items = new List<DictItem>();
		}

		public void Remove(TKey key)
		{
			// Searches a copy of the list; OnItemChanged still fires when the key is absent, and
			// it passes a null item.
			var itm = Items.ToArray().FirstOrDefault(x=>object.Equals(x.Key,key));
			if (itm != null) Items.Remove(itm);

			OnItemChanged.SafeInvoke(itm);
		}

		public bool ContainsKey(TKey key)
		{
			return Items.Any(x=>x.Key.Equals(key));
		}

		[XmlIgnore]
		public TValue this[TKey key]
		{
			get {
				// A missing key yields default(TValue), so TresorSyncEnableds reads false and
				// SavedMountHints reads null for unknown keys.
				var itm = Items.FirstOrDefault(x=>object.Equals(x.Key,key));
				if (itm != null) return itm.Value;
				return default(TValue);
			}
			set {
				var itm = Items.FirstOrDefault(x=>object.Equals(x.Key, key));

				// A new key appends an item. The event fires on every set, even when the value is
				// unchanged, so each assignment saves for dictionaries wired up in Create.
				if (itm == null) Items.Add(itm = new DictItem(){ Key = key});
				itm.Value = value;

				OnItemChanged.SafeInvoke(itm);
			}
		}

		public class DictItem
		{
			public TKey Key { get;set;}
			public TValue Value { get;set;}
		}

		public event Action<DictItem> OnItemChanged;
	}
	public class GuiData : ViewModelBase
	{
		private bool showNotifications;

		public bool ShowNotifications {
			get { return showNotifications; }
			set {
				// The equality check keeps repeated assignments from raising PropertyChanged,
				// which in a loaded instance would write the file again.
				if (showNotifications == value) return;
				showNotifications = value;
				NotifyPropertyChanged("ShowNotifications");
			}
		}
		private bool enableFolderIcons;


		public bool EnableFolderIcons {
			get { return enableFolderIcons; }
			set {
				if (enableFolderIcons == value) return;
				enableFolderIcons = value;
				NotifyPropertyChanged("EnableFolderIcons");
			}
		}

		private bool sendAnonymousLogsEnabled;
		public bool SendAnonymousLogsEnabled {
			get { return sendAnonymousLogsEnabled; }
			set {
				if (sendAnonymousLogsEnabled == value) return;
				sendAnonymousLogsEnabled = value;
				NotifyPropertyChanged("SendAnonymousLogsEnabled");
			}
		}
		private bool disableUpdateNotifications;
		public bool DisableUpdateNotifications {
			get { return disableUpdateNotifications; }
			set {
				if (disableUpdateNotifications == value) return;
				disableUpdateNotifications = value;
				NotifyPropertyChanged("DisableUpdateNotifications");
			}
		}
		private bool disableUpdateNotificationsForceSet;
		public bool DisableUpdateNotificationsForceSet {
			get { return disableUpdateNotificationsForceSet; }
			set {
				if (disableUpdateNotificationsForceSet == value) return;
				disableUpdateNotificationsForceSet = value;
				NotifyPropertyChanged("DisableUpdateNotificationsForceSet");
			}
		}
		private string lastTresorBasePath;
		public string LastTresorBasePath {
			get { return lastTresorBasePath; }
			set { 
				if (string.Equals (lastTresorBasePath,value,StringComparison.Ordinal)) return;
				lastTresorBasePath = value; 
				NotifyPropertyChanged ("LastTresorBasePath");
			}
		}

		private MySerializableDictionary<string, string> savedMountHints;
		public MySerializableDictionary<string, string> SavedMountHints {
			get { return savedMountHints; }
			set { 
				// Compares references, so assigning a different dictionary with the same contents
				// still notifies and saves.
				if (savedMountHints == value) return;
				savedMountHints = value; 
				NotifyPropertyChanged ("SavedMountHints");
			}
		}
		private MySerializableDictionary<string, bool> tresorSyncEnableds;
		public MySerializableDictionary<string, bool> TresorSyncEnableds {
			get { return tresorSyncEnableds; }
			set { 
				if (tresorSyncEnableds == value) return;
				tresorSyncEnableds = value; 
				NotifyPropertyChanged ("TresorSyncEnableds");
			}
		}

		private bool favoritesCreated;
		public bool FavoritesCreated {
			get { return favoritesCreated; }
			set {
				if (favoritesCreated == value) return;
				favoritesCreated = value;
				NotifyPropertyChanged("FavoritesCreated");
			}
		}

		private bool enableFavorites;
		public bool EnableFavorites {
			get { return enableFavorites; }
			set {
				if (enableFavorites == value) return;
				enableFavorites = value;
				NotifyPropertyChanged("EnableFavorites");
			}
		}

		private bool unpauseNotify;
		public bool UnpauseNotify {
			get { return unpauseNotify; }
			set {
				if (unpauseNotify == value) return;
				unpauseNotify = value;
				NotifyPropertyChanged("UnpauseNotify");
			}
		}

		/// <summary>
		/// Defaults for a fresh instance; notifications raised here reach no save handler, since
		/// Create subscribes only after loading.
		/// </summary>
		public GuiData() : base(){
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
			TresorSyncEnableds = new MySerializableDictionary<string, bool> ();
		}

		void SaveData()
		{
			// Saving is skipped without a path, as on an instance that Create has not yet given
			// one.
			if (!string.IsNullOrEmpty (FilePath)) {
				CommonUtils.Serialize (FilePath, this);
			}
		}

		string filePath;

		/// <summary>
		/// Not serialized, so the file never records its own location; the protected setter limits
		/// assignment to this class and derived ones.
		/// </summary>
		[XmlIgnore]
		public string FilePath {
			get { return filePath; }
			protected set { 
				if (string.Equals(filePath,value,StringComparison.Ordinal)) return;
				filePath = value; 
				NotifyPropertyChanged ("FilePath");
			}
		}

		internal static GuiData Create (string path)
		{
			var data = CommonUtils.Deserialize<GuiData> (path);
			// Assigned before any handler is attached, so this notification does not cause a save.
			data.FilePath = path;

			// Writes the loaded data straight back to the same path before any change handlers
			// exist.
			data.SaveData();

			data.PropertyChanged += (o, e) => {
				data.SaveData();
			};
			// Item edits inside a dictionary do not raise PropertyChanged, so each dictionary
			// needs its own subscription.
			data.SavedMountHints.OnItemChanged += (obj) => {
				data.SaveData();
			};
			data.TresorSyncEnableds.OnItemChanged += (obj) => {
				data.SaveData();
			};
			return data;
		}
	}
}
