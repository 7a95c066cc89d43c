namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	using Garrimex.Util;

	internal class WValidator : ValidatorWrapper, DotNetApiInterface.IValidator
	{
		public unsafe WValidator(NativeValidator* createFrom) : base(createFrom)
		{
		}
	}
}
