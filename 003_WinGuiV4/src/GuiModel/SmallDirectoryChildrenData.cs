/*
 * Holds only a file type and a name as an IDirectoryChildrenData, both assigned in the
 * constructor.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.GuiModel
{
    public class SmallDirectoryChildrenData : IDirectoryChildrenData
    {
		public SmallDirectoryChildrenData(DotNetApiInterface.Enums.FileType fileType, string name)
		{
			this.Name = name;
			this.FileType = fileType;
		}
    }
}
