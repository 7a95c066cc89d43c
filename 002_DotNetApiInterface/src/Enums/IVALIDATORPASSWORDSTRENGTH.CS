namespace DotNetApiInterface.Enums
{
    public enum IValidatorPasswordStrength : byte
    {
        /// <summary>
        /// Completely invalid
        /// </summary>
        Bad = 0,
        /// <summary>
        /// Still too weak, may be false-negative
        /// </summary>
        Weak,
        /// <summary>
        /// Maximum strength by default
        /// </summary>
        Fair,
        /// <summary>
        /// Will stop here by default
        /// </summary>
        Good,
        /// <summary>
        /// Just to have something above Good
        /// </summary>
        Great
    }
}
