using System;
using WebDAVSharp.Server.Stores;
using WinGuiV4.GuiModel;
using System.Collections.Generic;
using System.Linq;
using DotNetApiInterface;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// Represents a resource that is a collection of resources, like a directory
    /// </summary>
    public class ZenlavoWebDavCollection : ZenlavoWebDavItem, IWebDavStoreCollection
    {
        /// <summary>
        /// Items starts empty. Store must be set before any operation below, since each one
        /// delegates to it.
        /// </summary>
        public ZenlavoWebDavCollection()
        {
            Items = new List<ZenlavoWebDavItem>();
        }

        /// <summary>
        /// True if the implementation is a collection (i.e. a directory for instance).
        /// </summary>
        public override bool IsCollection
        {
            get { return true; }
        }

        /// <summary>
        /// Explicit implementation exposing the items through the non-generic store interface.
        /// </summary>
        IEnumerable<IWebDavStoreItem> IWebDavStoreCollection.Items
        {
            // Returns the same list, so changes to Items show through this view.
            get { return Items; }
        }

        public List<ZenlavoWebDavItem> Items { get; set; }

        /// <summary>
        /// Gets the item of this collection by name.
        /// </summary>
        /// <param name="name">Should be a display name, NOT a rawname</param>
        public virtual IWebDavStoreItem GetItemByName(String name)
        {
            // Exact, case-sensitive match; the first hit wins, and null is returned when nothing
            // matches.
            ZenlavoWebDavItem file = Items.FirstOrDefault(x => x.Name == name);
            // Automatically fetch contents of sub collections for browsing in an explorer
            // window for example
            ZenlavoWebDavCollection coll = file as ZenlavoWebDavCollection;
            // FetchChildren runs on every lookup of a sub collection. Documents and null are
            // returned without fetching.
            if (coll != null)
            {
                Store.FetchChildren(coll);
            }
            return file;
        }

        /// <summary>
        /// Creates a new sub-collection (dir) on this collection
        /// </summary>
        /// <param name="name">The name without slash, like: "myscans"</param>
        public virtual IWebDavStoreCollection CreateCollection(String name)
        {
            // This and the following operations pass this collection to Store, which performs the
            // change; Items is not updated here.
            return Store.CreateCollection(this, name);
        }

        /// <summary>
        /// Deletes an item from this collection
        /// </summary>
        public virtual void Delete(IWebDavStoreItem item)
        {
            Store.Delete(this, item);
        }

        /// <summary>
        /// Creates a new empty file (document) on this collection
        /// </summary>
        public virtual IWebDavStoreDocument CreateDocument(String name)
        {
            return Store.CreateDocument(this, name);
        }

        /// <summary>
        /// Copy a file/folder from I IWebDavStore to this collection
        /// </summary>
        public virtual IWebDavStoreItem CopyItemHere(IWebDavStoreItem source, String destinationName, bool includeContent)
        {
			return Store.CopyItemHere(this, source, destinationName, includeContent);
        }

        /// <summary>
        /// Move a file/folder from I IWebDavStore to this collection
        /// </summary>
        public virtual IWebDavStoreItem MoveItemHere(IWebDavStoreItem source, String destinationName)
        {
			return Store.MoveItemHere(this, source, destinationName);
        }

	}
}
