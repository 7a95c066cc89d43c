/*
 * Time units for a crack estimate, from Seconds = 1 to Centuries = 7.
 */
namespace DotNetApiInterface.Enums
{
    public enum PasswordCrackTimeUnit : byte
    {
        Seconds = 0x01,
        Minutes,
        Hours,
        Days,
        Months,
        Years,
        Centuries
    }
}
