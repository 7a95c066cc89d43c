namespace DotNetApiInterface.Enums
{
    public enum LocalProfileOperations
    {
        LPO_Nothing = 0,
        LPO_Mount = 1,
        LPO_Unmount = 2,
        LPO_Relocate = 4
    }
}
