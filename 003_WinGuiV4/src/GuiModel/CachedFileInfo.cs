/*
 * Holds a file's last modification date, its size in bytes and an optional image, which starts out
 * null.
 */
using System;
using System.Windows.Media;

namespace WinGuiV4.GuiModel
{
    public class CachedFileInfo
    {
        public DateTime LastModificationDate { get; set; }
        public UInt64 SizeInBytes { get; set; }
        public ImageSource BitmapImageSoure { get; set; }

        public CachedFileInfo()
        {
            BitmapImageSoure = null;
        }
    }
}
