using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;

// Members that the classes of TresorDelegateBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class TresorDelegateBridge
	{
		private unsafe void call(Garrimex.Util.NativeStateRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new TresorStateRecord(record));
			}
		}
	}
}
