namespace WinGuiV4.ThirdParty
{
    using System.Runtime.InteropServices;

    // The Win32 RECT that IImageList.GetImageRect and IMAGEINFO (CShellFileOperations.cs) use beside POINT.
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
