namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// Creating is 0, and Ready equals Normal at 1.
    /// </summary>
    public enum LinkState : uint
    {
        Creating,
        Normal,
        // Names the GUI uses
        Ready = Normal,
    }
}
