using DotNetApiInterface;
using global::System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

// Members that the classes of StateRecordEventBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class StateRecordEventBridge
	{
		private unsafe void call(Garrimex.Util.aqu* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new RecentsWallStateRecord(record));
			}
		}
	}
}
