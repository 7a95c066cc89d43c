/*
 * Copies the eight actual and minimum character-count fields of a native password-criteria struct
 * into the managed APasswordCriteria, casting each to uint. No pointer is kept, so the managed
 * object does not depend on the native struct staying alive.
 */
namespace CoreManagedWrapper
{
	using DotNetApiInterface;

	internal class WPasswordCriteria : APasswordCriteria
	{
		public unsafe WPasswordCriteria(Garrimex.API.APasswordCriteria *data)
		{
			ActualCharacterCount = (uint)data->_actual_character_count;
			MinimumCharacterCount = (uint)data->_minimum_character_count;
			ActualUpperCaseCharacterCount = (uint)data->_actual_uppercase_character_count;
			ActualLowerCaseCharacterCount = (uint)data->_actual_lowercase_character_count;
			ActualDigitCount = (uint)data->_actual_digit_count;
			MinimumUpperCaseCharacterCount = (uint)data->_minimum_uppercase_character_count;
			MinimumLowerCaseCharacterCount = (uint)data->_minimum_lowercase_character_count;
			MinimumDigitCount = (uint)data->_minimum_digit_count;
		}
	}
}
