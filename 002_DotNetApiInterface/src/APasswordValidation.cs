using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
	public abstract class APasswordValidationResult
	{
		public uint CrackTime { get; protected set; }
		public PasswordCrackTimeUnit CrackTimeUnit { get; protected set; }
		public double Entropy { get; protected set; }
		public APasswordValidationProblem[] Problems { get; protected set; }
		public PasswordStrength Strength { get; protected set; }
		public APasswordCriteria Criteria { get; protected set; }
	}

	public abstract class APasswordCriteria
	{
		public uint ActualCharacterCount { get; protected set; }
		public uint MinimumCharacterCount { get; protected set; }
		public uint ActualUpperCaseCharacterCount { get; protected set; }
		public uint ActualLowerCaseCharacterCount { get; protected set; }
		public uint ActualDigitCount { get; protected set; }
		public uint MinimumUpperCaseCharacterCount { get; protected set; }
		public uint MinimumLowerCaseCharacterCount { get; protected set; }
		public uint MinimumDigitCount { get; protected set; }

		public bool ContainsLowerCaseLetter
		{
			get { return ActualLowerCaseCharacterCount >= MinimumLowerCaseCharacterCount; }
		}

		public bool ContainsUpperCaseLetter
		{
			get { return ActualUpperCaseCharacterCount >= MinimumUpperCaseCharacterCount; }
		}

		public bool ContainsDigit
		{
			get { return ActualDigitCount >= MinimumDigitCount; }
		}
	}

	public abstract class APasswordValidationProblem
	{
		public uint StartPosition { get; protected set; }
		public uint EndPosition { get; protected set; }
		public PasswordPattern Pattern { get; protected set; }
		public string SubPattern { get; protected set; }
	}
}
