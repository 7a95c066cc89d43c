/*
 * Cache entry for a collection's children keyed by string, with creation and last-request times;
 * ChildItems starts empty.
 */
using System;
using System.Collections.Generic;

namespace WinGuiV4.ZenlavoModel
{
    public class CollectionCacheItem
    {
        public DateTime CreationTime;
        public DateTime LastRequestTime;
        public Dictionary<String, ZenlavoWebDavItem> ChildItems = new Dictionary<String, ZenlavoWebDavItem>();
    }
}
