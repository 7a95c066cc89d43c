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
        Bruteforce,
        // Names the GUI uses
        DictionaryWordViolation = Dictionary,
        DictionaryTransformViolation = Leet,
        KeyboardViolation = Spatial,
        RepeatsViolation = Repeat,
        SequenceViolation = Sequence,
        DigitsOnlyViolation = Digits,
        YearViolation = Year,
        DateViolation = Date,
        PasswordTooShort = Bruteforce,
    }
}
