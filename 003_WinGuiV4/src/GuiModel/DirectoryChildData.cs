/*
 * Pairs an IDirectoryChildrenData with its relative path; the constructor copies owned.Name into
 * OnlyName once, so a null owned throws and later name changes are not picked up.
 */
using DotNetApiInterface;

namespace WinGuiV4.GuiModel
{
    public class DirectoryChildData
    {
        public string OnlyName
        {
            get;
            set;
        }

        public string NameAndRelPath
        {
            get;
            set;
        }

        public IDirectoryChildrenData DirectoryChildrenData
        {
            get;
            set;
        }

        public DirectoryChildData(IDirectoryChildrenData owned, string nameAndRelPath)
        {
            DirectoryChildrenData = owned;
            OnlyName = owned.Name;
            NameAndRelPath = nameAndRelPath;
        }

    }
}
