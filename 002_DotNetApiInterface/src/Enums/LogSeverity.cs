namespace DotNetApiInterface.Enums
{
    public enum LogSeverity : byte
    {
        Debug,
        Info,
        Warning,
        Error,
        Critical
    }
}
