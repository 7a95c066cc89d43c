using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;

// Members that the classes of wcore.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class MemberStateRecord
	{
		public unsafe MemberStateRecord(Garrimex.Util.NativeMembershipEvent* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.TresorMembershipState, DotNetApiInterface.AMemberData>> deleg)
		{
			throw new System.NotSupportedException("MemberStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("MemberStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
