using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of NativeEventBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class NativeEventBridge
	{
		private unsafe void call(NativeEventArgs2* args)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapVersionStateItem(args));
			}
		}
	}
}
