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
	partial class DomainMemberStateRecord
	{
		public unsafe DomainMemberStateRecord(NativeMemberStateRecord* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DomainMemberState, ADomainMemberHandlerData>> deleg)
		{
			throw new System.NotSupportedException("DomainMemberStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("DomainMemberStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
