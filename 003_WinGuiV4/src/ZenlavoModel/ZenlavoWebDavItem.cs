/*
 * Base for items served through the WebDAV store, holding the owning store, tresor id, paths,
 * display name and dates. Both dates start at local DateTime.Now, read twice, so they may differ
 * by a tick.
 */
using System;
using WebDAVSharp.Server.Stores;
using DotNetApiInterface;

namespace WinGuiV4.ZenlavoModel
{
    public class ZenlavoWebDavItem : IWebDavStoreItem
    {
        public ZenlavoWebDavItem()
        {
            this.CreationDate = DateTime.Now;
            this.ModificationDate = DateTime.Now;
        }

        public ZenlavoWebDavStore Store { get; set; }

        public IRuntimeId TresorId { get; set; }

        public String RelPath { get; set; }

        public IWebDavStoreCollection ParentCollection { get; set; }

        /// <summary>
        /// The display name of the item
        /// </summary>
        public String Name{ get; set; }

        public String ItemPath { get; set; }

        /// <summary>
        /// Stays false for files; ZenlavoWebDavCollection overrides it to return true.
        /// </summary>
        public virtual bool IsCollection
        {
            get { return false; }
        }

        public DateTime CreationDate
        {
            get;
            set;
        }

        public DateTime ModificationDate
        {
            get;
            set;
        }

        public int Hidden
        {
            get;
            set;
        }
    }
}
