using DotNetApiInterface;
using global::System;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

// Members that the classes of RecentsWallStateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	unsafe partial class RecentsWallStateRecord
	{
		public unsafe RecentsWallStateRecord(Garrimex.Util.aqu* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}

		public unsafe virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnProgressChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}
	}
}
