using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;

// Members that the classes of wcore2.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class InvitationLinkStateRecord
	{
		public unsafe InvitationLinkStateRecord(Garrimex.Util.NativeInvitationLinkEvent* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.LinkState, DotNetApiInterface.AInvitationLinkData>> deleg)
		{
			throw new System.NotSupportedException("InvitationLinkStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("InvitationLinkStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
