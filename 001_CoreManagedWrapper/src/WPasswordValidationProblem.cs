/*
 * Copies one native password-validation problem into managed form. The pattern goes through int
 * into the PasswordPattern enum, and the sub-pattern text is read with Module1.ReadCppString.
 */
namespace CoreManagedWrapper
{
	using DotNetApiInterface;

	internal class WPasswordValidationProblem : APasswordValidationProblem
	{
		public unsafe WPasswordValidationProblem(Garrimex.API.APasswordValidationProblem* data)
		{
			EndPosition = (uint)data->_end;
			Pattern = (DotNetApiInterface.Enums.PasswordPattern)(int)data->_pattern;
			StartPosition = (uint)data->_start;
			SubPattern = Module1.ReadCppString(&data->_subPattern);
		}
	}
}
