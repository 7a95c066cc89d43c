using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;
using Garrimex.Util;

// Members that the classes of LiveLinkStateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class LiveLinkStateRecord
	{
		public unsafe LiveLinkStateRecord(NativeLiveLinkRecord* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<LinkState, ALiveLinkData>> deleg)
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
