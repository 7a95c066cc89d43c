/*
 * Represents a file entry in the cloud item model and always reports FileType.File. Cached date,
 * size and image data start as null, and a flag records whether the date and size are invalidated.
 */
using DotNetApiInterface;
using WinGuiV4.Utilities;

namespace WinGuiV4.GuiModel
{
    public class CloudModelFileData : CloudModelItemData
    {
        public override FileType FileType { get { return FileType.File; } }
        public CachedFileInfo FileInfo { get; set; }
        public bool IsDateAndSizeInvalidated { get; set; }

        public CloudModelFileData(string nameAndRelPath) : base(nameAndRelPath)
        {
            FileInfo = null;
        }

        public CloudModelFileData(string nameAndRelPath, string name) : base(nameAndRelPath, name)
        {
            FileInfo = null;
        }

        public override void Dispose()
        {
        }
    }
}
