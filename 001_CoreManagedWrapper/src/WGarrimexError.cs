using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// A Garrimex::Util::GarrimexError of the core as the API's error: its code and text.
	/// Made without a native error it stands for a result that has none (NoError).
	/// </summary>
	internal class WGarrimexError : AGarrimexError
	{
		public WGarrimexError() : base(GarrimexErrorCode.NoError)
		{
		}

		public unsafe WGarrimexError(Garrimex.Util.GarrimexError* error) : base((GarrimexErrorCode)error->code)
		{
			this.ErrorString = Module1.ReadCppString(&error->message);
		}
	}
}
