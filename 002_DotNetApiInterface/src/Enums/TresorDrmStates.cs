namespace DotNetApiInterface.Enums
{
    public enum TresorDrmStates : byte
    {
        NotDrm,
        NotInitedDrm,
        InitedDrm
    }
}
