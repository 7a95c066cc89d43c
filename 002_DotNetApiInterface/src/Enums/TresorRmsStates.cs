/*
 * Byte-sized RMS states of a tresor, where NotRms is the zero default.
 */
namespace DotNetApiInterface.Enums
{
    public enum TresorRmsStates : byte
    {
        NotRms          = 0,
        NotInitedRms    = 1,
        InitedRms       = 2
    };
}
