/*
 * Copies a native password-validation result into managed form, with the enums converted through
 * int and the problem list converted by Module1.jza.
 */
namespace CoreManagedWrapper
{
	using DotNetApiInterface;

	internal class WPasswordValidationResult : APasswordValidationResult
	{
		public unsafe WPasswordValidationResult(Garrimex.API.APasswordValidationResult *data)
		{
			CrackTime = (uint)data->crack_time;
			CrackTimeUnit = (DotNetApiInterface.Enums.PasswordCrackTimeUnit)(int)data->crack_time_unit;
			Entropy = data->entropy;
			Problems = Module1.jza(&data->problems);
			Strength = (DotNetApiInterface.Enums.PasswordStrength)(int)data->strength;
			// The same pointer is reinterpreted as APasswordCriteria*, so the criteria counts are
			// read with that struct's layout from the start of the result.
			Criteria = new WPasswordCriteria((Garrimex.API.APasswordCriteria*)data);
		}
	}
}
