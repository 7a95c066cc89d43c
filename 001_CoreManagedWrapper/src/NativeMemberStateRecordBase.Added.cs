using System;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

// Members that the classes of NativeMemberStateRecordBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class DomainMemberStateRecord
	{
		public unsafe DomainMemberStateRecord(NativeMemberStateRecord* obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DomainMemberState, ADomainMemberHandlerData>> deleg)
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
