using Enums = DotNetApiInterface.Enums;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of StateDelegateBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class StateDelegateBridge
	{
		private unsafe void call(Garrimex.Util.NativeEventArgs* nativeRecord)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapAuthStateRecord(nativeRecord));
			}
		}
	}
}
