/*
 * Distinguishes the two Office releases, 2013 and 2016.
 */
namespace WinGuiV4.DRM.Helpers
{
    public enum OfficeType
    {
        Office2013,
        Office2016
    }
}
