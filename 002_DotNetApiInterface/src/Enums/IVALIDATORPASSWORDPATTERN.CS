namespace DotNetApiInterface.Enums
{
        public enum IValidatorPasswordPattern : byte
    {
        /// <summary>
        /// Dictionary
        /// </summary>
        Dictionary = 1,
        /// <summary>
        /// Leet
        /// </summary>
        Leet,
        /// <summary>
        /// Spatial
        /// </summary>
        Spatial,
        /// <summary>
        /// Repeat
        /// </summary>
        Repeat,
        /// <summary>
        /// Sequence
        /// </summary>
        Sequence,
        /// <summary>
        /// Digits
        /// </summary>
        Digits,
        /// <summary>
        /// Year
        /// </summary>
        Year,
        /// <summary>
        /// Date
        /// </summary>
        Date,
        /// <summary>
        /// Bruteforce
        /// </summary>
        Bruteforce
    }
}
