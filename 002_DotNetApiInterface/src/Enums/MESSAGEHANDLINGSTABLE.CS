namespace DotNetApiInterface.Enums
{
    public enum MessageHandlingStable
    {
        MHS_Idle = 1 // displayed as: Idle
    }
}
