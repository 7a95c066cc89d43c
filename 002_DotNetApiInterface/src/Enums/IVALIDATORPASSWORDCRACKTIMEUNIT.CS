namespace DotNetApiInterface.Enums
{
        public enum IValidatorPasswordCrackTimeUnit : byte
    {
        /// <summary>
        /// Seconds
        /// </summary>
        Seconds = 1,
        /// <summary>
        /// Minutes
        /// </summary>
        Minutes,
        /// <summary>
        /// Hours
        /// </summary>
        Hours,
        /// <summary>
        /// Days
        /// </summary>
        Days,
        /// <summary>
        /// Months
        /// </summary>
        Months,
        /// <summary>
        /// Years
        /// </summary>
        Years,
        /// <summary>
        /// Centuries
        /// </summary>
        Centuries
    }
}
