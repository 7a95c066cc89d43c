/*
 * Abstract base for cloud model items, storing a display name and a normalized relative path. It
 * defines value equality over name, type and path, and subclasses supply the FileType and Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using WinGuiV4.Utilities;


namespace WinGuiV4.GuiModel
{
    public abstract class CloudModelItemData : IDisposable
    {
        private string nameAndRelPath;

        public abstract FileType FileType { get; }
        public string Name { get; set; }
        public string NameAndRelPath
        {
            get
            {
                return nameAndRelPath;
            }
            set
            {
                // Each assigned path goes through BackFixPath, then FrontFixPath, and then has
                // every backslash replaced, so a stored path only ever uses '/' as its separator.
                nameAndRelPath = CommonUtils.FrontFixPath(CommonUtils.BackFixPath(value, false)).Replace('\\', '/');
            }
        }
        public abstract void Dispose();
        public bool IsPlaceholder { get; set; }

        protected CloudModelItemData(string nameAndRelPath)
        {
            NameAndRelPath = nameAndRelPath;
            // Name comes from the raw argument rather than the normalized path; for example
            // "docs\\a.txt" gives "a.txt".
            Name = System.IO.Path.GetFileName(nameAndRelPath);
            IsPlaceholder = false;
        }

        protected CloudModelItemData(string nameAndRelPath, string name)
        {
            NameAndRelPath = nameAndRelPath;
            Name = name;
            IsPlaceholder = false;
        }

        public override int GetHashCode()
        {
            // Sums the hashes of name, path and type, so a null Name throws here.
            return Name.GetHashCode() + NameAndRelPath.GetHashCode() + FileType.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (Object.ReferenceEquals(this, obj))
                return true;
            // Exact runtime types must match, so a file item and a directory item never compare
            // equal.
            if (obj.GetType() != this.GetType())
                return false;
            CloudModelItemData item = obj as CloudModelItemData;
            if (item == null)
                return false;


            if (string.Equals(item.Name, this.Name)
                && item.FileType == this.FileType 
                && CommonUtils.RelPathEquals(item.NameAndRelPath, this.NameAndRelPath)
                )
                return true;
            return false;
        }
    }
}
