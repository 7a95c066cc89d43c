using DotNetApiInterface.Enums;
using System;

namespace DotNetApiInterface
{
    public interface ITrustedValidatorJudgeValues
    {
        #region Common fields

        /// <summary>
        /// Whether this check has passed.
        /// </summary>
        Boolean Passed { get; }

        #endregion Common fields

        #region Registration email and full name fields

        /// <summary>
        /// How strong is the provided email address
        /// 
        /// Only useful at registration
        /// This field is always valid unless error <code>IValidator.Error.Labels.STRUCTURE_INVALID</code> is present.
        /// </summary>
        IValidatorPasswordStrength EmailStrength { get; }

        /// <summary>
        /// How strong is the provided first name
        /// 
        /// Only useful at registration
        /// This field is always valid unless error <code>IValidator.Error.Labels.STRUCTURE_INVALID</code> is present.
        /// </summary>
        IValidatorPasswordStrength FirstNameStrength { get; }

        /// <summary>
        /// How strong is the provided last name
        /// 
        /// Only useful at registration
        /// This field is always valid unless error <code>IValidator.Error.Labels.STRUCTURE_INVALID</code> is present.
        /// </summary>
        IValidatorPasswordStrength LastNameStrength { get; }

        #endregion Registration email and full name fields

        #region Password strength fields

        /// <summary>
        /// How strong is the provided password
        /// This field is always valid unless error <code>IValidator.Error.Labels.PASSWORD_STRENGTH_TOO LOW</code> is present.
        /// </summary>
        IValidatorPasswordStrength PasswordStrength { get; }

        /// <summary>
        /// Contains the estimated password cracking time
        /// Formatted and rounded (e.g. 3 days, 1 centuriy etc.)
        /// This field is always valid unless error <code>IValidator.Error.Labels.PASSWORD_STRENGTH_TOO LOW</code> is present.
        /// </summary>
        Double PasswordCrackTime { get; }

        /// <summary>
        /// Contains the estimated password cracking time unit
        /// This field is always valid unless error <code>IValidator.Error.Labels.PASSWORD_STRENGTH_TOO LOW</code> is present.
        /// </summary>
        IValidatorPasswordCrackTimeUnit PasswordCrackTimeUnit { get; }

        /// <summary>
        /// Contains the detected password patterns
        /// This field is always valid unless error <code>IValidator.Error.Labels.PASSWORD_STRENGTH_TOO LOW</code> is present.
        /// 
        /// </summary>
        IValidatorPasswordPattern[] PasswordMatchedPatterns { get; }

        #endregion Password strength fields
    }
}
