/*
 * Declares the state of a partial class that uses no methods of its own here: a tree of items
 * under an empty root, a string-keyed thumbnail cache, status flags and counters, a background
 * task, and two dictionaries of link data. The remaining members have setters that are at least
 * partly public, internal or protected.
 */
#pragma warning disable 0168

#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using Newtonsoft.Json;
using System.ServiceModel;

using WinGuiV4.ZenlavoModel;
using WinGuiV4.ViewModel;

using DotNetApiInterface;
using SmartFormat;
using DotNetApiInterface.Enums;
using WinGuiV4.Windows;

#endregion

namespace WinGuiV4.GuiModel
{
    internal partial class CloudBrowserModel : DestroyableTaskGuard, ISelectedContentHost
    {
        #region Private and Protected Fields

        private TresorViewModel HostTresorViewModel;
        private TresorModel tresor;
        private VersionActivityModel versionModel;
        protected IRmsModel RmsModel;
        private CloudBrowserOperations cbOperations;

        /// <summary>
        /// The root node is built with null data, so it acts as a placeholder above real items
        /// rather than holding one.
        /// </summary>
        protected TreeItem<CloudModelItemData> rootTreeItem = new TreeItem<CloudModelItemData>((CloudModelItemData)null);
        protected TreeItem<CloudModelItemData> actualBrowsingItem;

        /// <summary>
        /// Readonly fixes only the reference: the same dictionary is kept for the object's lifetime
        /// while its entries can still change.
        /// </summary>
        private readonly Dictionary<string, CachedFileInfo> thumbnailCache = new Dictionary<string, CachedFileInfo>();
        /// <summary>
        /// Volatile makes each read see the latest write from any thread instead of a cached value.
        /// </summary>
        private volatile bool isAlive = true;
        private const int refreshItemCountLimit = 750;

        private bool onlyReader;
        private bool godMode;
        private int isRefreshing;
        private int lastInvokedRefresh;
        private uint prevUploading;

        private Func<IRuntimeId, bool, IGarrimexError> DisconnectTresorLong;
        private SyncTresorHandler syncHandler;

        private Task workingTask;

        private IDictionary<IRuntimeId, IConstSharedOwner<IStateRecord<LinkState, ALiveLinkData>>> links;
        /// <summary>
        /// Each string key maps to a pair holding a runtime id and its link data, so one lookup
        /// returns both.
        /// </summary>
        private IDictionary<string, Tuple<IRuntimeId, ALiveLinkData>> formattedLinks;

        private int refreshingCloudBrowser;
        private const int refreshInterval = 60000;
        #endregion

        #region Public Fields

        public WinGuiV4.ViewModel.CloudBrowserViewModel CloudBrowserVM { get; set; }

        #endregion

        #region Internal Properties

        internal IUploaderDownloaderModel UploaderDownloader { get; set; }

        #endregion

        #region Public Properties

        public IEncryptedLinkManager EncryptedLinkManager { get; set; }

        /// <summary>
        /// Outside code can read the mounted state, but only this class can change it.
        /// </summary>
        public bool IsMounted { get; private set; }
        public bool IsSyncOnForThisTresor { get; private set; }
        public string MountedPath { get; set; }

        /// <summary>
        /// The protected setter lets derived classes assign the id.
        /// </summary>
        public IRuntimeId TresorId { get; protected set; }
        public bool TrickSupported { get; set; }

        #endregion

        #region Protected Properties

        private UserSpecificObjects CurrentUser { get; set; }

        private AdditionalContentSwitcher ContentSwitcher { get; set; }

        #endregion
    }
}
