/*
 * Strength grades in one byte, rising from Bad = 0 to Great = 4.
 */
namespace DotNetApiInterface.Enums
{
    public enum PasswordStrength : byte
    {
        Bad,
        Weak,
        Fair,
        Good,
        Great
    }
}
