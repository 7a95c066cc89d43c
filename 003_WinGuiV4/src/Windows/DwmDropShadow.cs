/*
 * Gives a non-transparent WPF window a DWM drop shadow by enabling non-client rendering and
 * extending the frame one pixel into the client area. If the window has no handle yet, the attempt
 * fails and is retried once from SourceInitialized, after which the handler unhooks itself.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace WinGuiV4.Windows
{
  public class DwmDropShadow
  {
    public struct Margins
    {
      /// <summary>
      /// Field order must match the native MARGINS layout: left, right, top, bottom widths.
      /// </summary>
      public int Left, Right, Top, Bottom;
    }

    [DllImport("dwmapi.dll")]
    private static extern int DwmSetWindowAttribute(System.IntPtr hwnd, int attr, ref int attrValue, int attrSize);

    [DllImport("dwmapi.dll")]
    private static extern int DwmExtendFrameIntoClientArea(System.IntPtr hWnd, ref Margins pMarInset);

    public static void DropShadowToWindow(Window window)
    {
      if (window.AllowsTransparency)
        return;

      if (!DropShadow(window))
      {
        window.SourceInitialized += window_SourceInitialized;
      }
    }

    private static void window_SourceInitialized(object sender, System.EventArgs e)
    {
      Window window = (Window)sender;
      DropShadow(window);
      window.SourceInitialized -= window_SourceInitialized;
    }

    private static bool DropShadow(Window window)
    {
      try
      {
        var handle = new WindowInteropHelper(window);
        int val = 2;

        // Attribute 2 is the non-client rendering policy and value 2 enables it; both calls return
        // an HRESULT where 0 means success.
        const int nonClientRenderingEnabled = 2;
        if (DwmSetWindowAttribute(handle.Handle, nonClientRenderingEnabled, ref val, 4) == 0)
        {
          Margins m = new Margins()
          {
            Bottom = 1,
            Left = 0,
            Right = 0,
            Top = 0
          };

          return DwmExtendFrameIntoClientArea(handle.Handle, ref m) == 0;
        }
        return false;
      }
      catch (System.Exception)
      {
        return false;
      }
    }
  }

}
