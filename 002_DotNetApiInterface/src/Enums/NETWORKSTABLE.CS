namespace DotNetApiInterface.Enums
{
    public enum NetworkStable : uint
    {
        Good = 1,//Green //displayed as: Zenlavo Online
        Degraded, //Yellow //displayed as: No Internet
        Lost //Red //displayed as: No connection
    }
}
