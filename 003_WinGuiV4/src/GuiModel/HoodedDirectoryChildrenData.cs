/*
 * Carries just a file type and a name as an IDirectoryChildrenData, both set by the constructor.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.GuiModel
{
    public class HoodedDirectoryChildrenData : IDirectoryChildrenData
    {
		public HoodedDirectoryChildrenData(DotNetApiInterface.Enums.FileType fileType, string name)
		{
			this.Name = name;
			this.FileType = fileType;
		}
    }
}
