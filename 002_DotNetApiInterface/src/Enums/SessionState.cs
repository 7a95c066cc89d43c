/*
 * Session state as a uint, with Normal = 0 as its only named value.
 */
namespace DotNetApiInterface.Enums
{
    public enum SessionState : uint
    {
        Normal
    }
}
