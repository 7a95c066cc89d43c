/*
 * Interop declarations for the Windows shell image list: the COM IImageList interface and the
 * structs passed through it. The interface is imported by its IID as an IUnknown-based interface,
 * so the runtime calls its methods by slot position. The methods must therefore keep exactly this
 * order and count. Each method keeps its native HRESULT as an int return, so callers check that
 * value instead of catching exceptions.
 */
namespace WinGuiV4.ThirdParty
{
    using System;
    using System.Management;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Sequential layout keeps X then Y as two 32-bit ints, which matches the native POINT that COM
    /// calls read or fill.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct POINT
    {
        public int X;
        public int Y;
    }

    [ComImport, Guid("46EB5926-582E-4017-9FDF-E8998DAA0950"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IImageList
    {
        /// <summary>
        /// PreserveSig stops the runtime from converting a failing HRESULT into an exception; 0
        /// means success.
        /// </summary>
        [PreserveSig]
        int Add(IntPtr hbmImage, IntPtr hbmMask, ref int pi);

        [PreserveSig]
        int ReplaceIcon(int i, IntPtr hicon, ref int pi);

        [PreserveSig]
        int SetOverlayImage(int iImage, int iOverlay);

        [PreserveSig]
        int Replace(int i, IntPtr hbmImage, IntPtr hbmMask);

        [PreserveSig]
        int AddMasked(IntPtr hbmImage, int crMask, ref int pi);

        /// <summary>
        /// The struct is passed by reference so native code reads the caller's fields; cbSize has
        /// to hold the struct's size.
        /// </summary>
        [PreserveSig]
        int Draw(ref IMAGELISTDRAWPARAMS pimldp);

        [PreserveSig]
        int Remove(int i);

        /// <summary>
        /// On success picon receives an icon handle that the caller owns and must release with
        /// DestroyIcon.
        /// </summary>
        [PreserveSig]
        int GetIcon(int i, int flags, ref IntPtr picon);

        [PreserveSig]
        int GetImageInfo(int i, ref IMAGEINFO pImageInfo);

        [PreserveSig]
        int Copy(int iDst, IImageList punkSrc, int iSrc, int uFlags);

        [PreserveSig]
        int Merge(int i1, IImageList punk2, int i2, int dx, int dy, ref Guid riid, ref IntPtr ppv);

        /// <summary>
        /// The riid and ppv pair returns a raw interface pointer as an IntPtr. The caller must wrap
        /// that pointer and release it.
        /// </summary>
        [PreserveSig]
        int Clone(ref Guid riid, ref IntPtr ppv);

        [PreserveSig]
        int GetImageRect(int i, ref RECT prc);
        [PreserveSig]
        int GetIconSize(ref int cx, ref int cy);

        [PreserveSig]
        int SetIconSize(int cx, int cy);

        [PreserveSig]
        int GetImageCount(ref int pi);

        [PreserveSig]
        int SetImageCount(int uNewCount);

        [PreserveSig]
        int SetBkColor(int clrBk, ref int pclr);

        [PreserveSig]
        int GetBkColor(ref int pclr);

        [PreserveSig]
        int BeginDrag(int iTrack, int dxHotspot, int dyHotspot);

        [PreserveSig]
        int EndDrag();

        [PreserveSig]
        int DragEnter(IntPtr hwndLock, int x, int y);

        [PreserveSig]
        int DragLeave(IntPtr hwndLock);

        [PreserveSig]
        int DragMove(int x, int y);

        [PreserveSig]
        int SetDragCursorImage(ref IImageList punk, int iDrag, int dxHotspot, int dyHotspot);

        [PreserveSig]
        int DragShowNolock(int fShow);

        [PreserveSig]
        int GetDragImage(ref POINT ppt, ref POINT pptHotspot, ref Guid riid, ref IntPtr ppv);

        [PreserveSig]
        int GetItemFlags(int i, ref int dwFlags);

        [PreserveSig]
        int GetOverlayImage(int iOverlay, ref int piIndex);

    }

    /// <summary>
    /// No StructLayout is given; C# structs default to sequential layout, so the fields map in
    /// declaration order.
    /// </summary>
    public struct IMAGELISTDRAWPARAMS
    {
        public int cbSize;
        public IntPtr himl;
        public int i;
        public IntPtr hdcDst;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public int xBitmap;        // x offest from the upperleft of bitmap
        public int yBitmap;        // y offset from the upperleft of bitmap
        public int rgbBk;
        public int rgbFg;
        public int fStyle;
        public int dwRop;
        public int fState;
        public int Frame;
        public int crEffect;
    };

    public struct IMAGEINFO
    {
        public IntPtr hbmImage;
        public IntPtr hbmMask;
        /// <summary>
        /// Unused1 and Unused2 hold the native padding fields so that rcImage lands at its native
        /// offset.
        /// </summary>
        public int Unused1;
        public int Unused2;
        public RECT rcImage;
    }
}
