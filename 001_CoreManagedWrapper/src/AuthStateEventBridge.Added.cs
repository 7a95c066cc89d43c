
// Members that the classes of AuthStateEventBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class AuthStateEventBridge
	{
		private unsafe void call(RunTimeID* id, NativeEventArgs* args)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new WRuntimeId(id), Module1.WrapAuthStateRecord(args));
			}
		}
	}
}
