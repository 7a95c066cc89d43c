using System;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of NativeRecordBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class SessionStateRecord
	{
		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<SessionState, ASessionSentinelData>> deleg)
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
