namespace DotNetApiInterface.Enums
{
    public enum NetworkState : uint
    {
        Good,
        Degraded,
        Lost
    }
}
