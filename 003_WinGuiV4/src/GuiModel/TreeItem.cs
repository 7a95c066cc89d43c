/*
 * Generic tree node that wraps an item and holds a parent link and a child set. A null child set
 * means the children are not loaded yet, and equality and hashing defer to the wrapped item.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WinGuiV4.GuiModel
{
    public class TreeItem<T> where T : class
    {
        private HashSet<TreeItem<T>> children;
        public T Item { get; set; }
        public TreeItem<T> Parent { get; set; }
        public HashSet<TreeItem<T>> Children
        {
            get
            {
                return children;
            }
            set
            {
                children = value;
            }
        }
        public TreeItem(T item, TreeItem<T> parent = null, params T[] items)
        {
            Item = item;
            Parent = parent;
            // Given items become direct children that point back to this node; with no items,
            // children stays null, so IsChildrenLoaded reports false.
            if (items != null && items.Any())
            {
                children = new HashSet<TreeItem<T>>();
                // Because the HashSet compares children by their items, duplicate items collapse
                // into a single child.
                foreach (var x in items)
                    children.Add(new TreeItem<T>(x, this));
            }
            else
            {
                children = null;
            }
        }

        public bool IsRoot { get { return Parent == null; } }
        public bool IsChildrenLoaded { get { return children != null; } }

        public override int GetHashCode()
        {
            return Item.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false; if (object.ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            TreeItem<T> item = obj as TreeItem<T>; if (item == null) return false;
            return Item.Equals(item.Item);
        }
    }
}
