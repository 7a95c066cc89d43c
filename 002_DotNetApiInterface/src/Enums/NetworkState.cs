namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// Up and Good are both 0, and Lost is 2.
    /// </summary>
    public enum NetworkState : uint
    {
        Good,
        Degraded,
        Lost,
        // Names the GUI uses
        Up = Good,
    }
}
