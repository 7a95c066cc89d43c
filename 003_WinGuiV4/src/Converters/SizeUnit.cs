/*
 * Binary size units in which each member's ordinal is its power of 1024, so MiB (2) means 1024²
 * bytes.
 */
namespace WinGuiV4.Converters
{
    public enum SizeUnit
    {
        B,
        KiB,
        MiB,
        GiB,
        TiB,
        PiB,
        EiB
    }
}
