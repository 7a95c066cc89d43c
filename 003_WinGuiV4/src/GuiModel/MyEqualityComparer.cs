/*
 * Treats two DirectoryChildData items as the same when CommonUtils.RelPathEquals accepts their
 * paths and their file types match; neither item may be null, since both are dereferenced.
 */
using System.Collections.Generic;
using WinGuiV4.ViewModel;
using DotNetApiInterface;
using WinGuiV4.Utilities;

namespace WinGuiV4.GuiModel
{
    public class MyEqualityComparer : IEqualityComparer<DirectoryChildData>
    {
        public bool Equals(DirectoryChildData x, DirectoryChildData y)
        {
            // Two items are equal if their relpaths and file types are equal.
            if (CommonUtils.RelPathEquals(x.NameAndRelPath, y.NameAndRelPath) && x.DirectoryChildrenData.FileType == y.DirectoryChildrenData.FileType)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public int GetHashCode(DirectoryChildData obj)
        {
            // Hashing only the file type keeps equal items on equal hashes however RelPathEquals
            // compares the paths.
            return obj.DirectoryChildrenData.FileType.GetHashCode();
        }
    }
}
