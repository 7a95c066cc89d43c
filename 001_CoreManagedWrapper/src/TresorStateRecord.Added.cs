using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;
using Garrimex.Util;

// Members that the classes of TresorStateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class TresorStateRecord
	{
		public unsafe TresorStateRecord(NativeStateRecord* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.TresorState, DotNetApiInterface.ATresorData>> deleg)
		{
			throw new System.NotSupportedException("TresorStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("TresorStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
