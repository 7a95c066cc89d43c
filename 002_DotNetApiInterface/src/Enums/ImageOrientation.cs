/*
 * Image orientation codes, with Unknown at 0 and the eight named turns and flips at 1 to 8.
 */
namespace DotNetApiInterface.Enums
{
    public enum ImageOrientation : uint
    {
        Unknown,
        Normal,
        HorizontalFlip,
        Rotate180,
        VerticalFlip,
        Transpose,
        Rotate90,
        Transverse,
        Rotate270
    }
}
