/*
 * Implements IValidator on top of ValidatorWrapper; the constructor only hands the native pointer
 * to the base.
 */
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	using Garrimex.Util;

	internal partial class WValidator : ValidatorWrapper, DotNetApiInterface.IValidator
	{
		public unsafe WValidator(NativeValidator* createFrom) : base(createFrom)
		{
		}
	}
}
