/*
 * Log severity in one byte, ordered from Debug = 0 up to Critical = 4.
 */
namespace DotNetApiInterface.Enums
{
    public enum LogSeverity : byte
    {
        Debug,
        Info,
        Warning,
        Error,
        Critical,
        // Names the GUI uses
        LogInfo = Info,
        Notice = Info,
        Warn = Warning,
        WARN = Warning,
        LogWarning = Warning,
        ERROR = Error,
        LogError = Error,
        RuntimeError = Error,
        Exception = Error,
        CRITICAL = Critical,
        Fatal = Critical,
        FATAL = Critical,
        kFatalSeverity = Critical,
    }
}
