/*
 * Fixes the proxy modes to the numbers 0, 1 and 2.
 */
namespace WinGuiV4.ViewModel
{
    public enum ProxyModes
    {
        None = 0,
        Autodetect = 1,
        Manual = 2,
    }
}
