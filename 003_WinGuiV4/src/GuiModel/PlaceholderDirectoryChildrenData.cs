/*
 * Adds nothing to DirectoryChildData; only its type sets these entries apart, for example in type
 * checks.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.GuiModel
{
    public class PlaceholderDirectoryChildrenData : DirectoryChildData
    {
        public PlaceholderDirectoryChildrenData(IDirectoryChildrenData owned, string nameAndRelPath) : base(owned, nameAndRelPath)
        {
        }
    }
}
