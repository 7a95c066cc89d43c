using System;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

// Members that the classes of NativeDomainHandlerStateRecordBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class DomainHandlerStateRecord
	{
		public unsafe DomainHandlerStateRecord(NativeDomainHandlerStateRecord* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DomainHandlerState, ADomainHandlerData>> deleg)
		{
			throw new System.NotSupportedException("DomainHandlerStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("DomainHandlerStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
