using System;
using System.Runtime.InteropServices;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of NativeRecordBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SessionStateRecord
	{
		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<SessionState, ASessionSentinelData>> deleg)
		{
			throw new System.NotSupportedException("SessionStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("SessionStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
