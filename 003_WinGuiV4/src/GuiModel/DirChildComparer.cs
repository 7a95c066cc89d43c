/*
 * Orders DirectoryChildData items for listings: null entries go after non-null ones, directories
 * come before every other file type, and within each group NameAndRelPath decides, compared
 * ordinally and ignoring case.
 */
using System;
using System.Collections.Generic;
using WinGuiV4.ViewModel;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.Utilities;

namespace WinGuiV4.GuiModel
{
    public class DirChildComparer : IComparer<DirectoryChildData>{
        public int Compare(DirectoryChildData x, DirectoryChildData y)
        {
            if (x == null)
            {
                return 1;
            }
            if (y == null)
            {
                return -1;
            }
            if (x.DirectoryChildrenData.FileType == DotNetApiInterface.Enums.FileType.Directory && y.DirectoryChildrenData.FileType == DotNetApiInterface.Enums.FileType.Directory)
            {
                return string.Compare(x.NameAndRelPath, y.NameAndRelPath, StringComparison.OrdinalIgnoreCase);
            }
            // Example: directory "b" against file "A.txt" returns -1 here, so the directory sorts
            // first even though "A" would compare lower.
            if (x.DirectoryChildrenData.FileType == DotNetApiInterface.Enums.FileType.Directory)
            {
                return -1;
            }
            if (y.DirectoryChildrenData.FileType == DotNetApiInterface.Enums.FileType.Directory)
            {
                return 1;
            }
            return string.Compare(x.NameAndRelPath, y.NameAndRelPath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
