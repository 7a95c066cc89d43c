/*
 * Tresor DRM states in one byte, 0 to 2, then StartReinitDrm 3 and Started 4, which come after
 * Ready (2).
 */
namespace DotNetApiInterface.Enums
{
    public enum TresorDrmStates : byte
    {
        NotDrm,
        NotInitedDrm,
        InitedDrm,
        // Names the GUI uses
        NotRMS = NotDrm,
        Ready = InitedDrm,
        StartReinitDrm,
        Started,
    }
}
