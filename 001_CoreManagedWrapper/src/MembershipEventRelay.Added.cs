using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;
using Garrimex.Util;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;

// Members that the classes of MembershipEventRelay.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class MembershipEventRelay
	{
		private unsafe void call(RunTimeID* runtimeId, NativeMembershipEvent* eventData)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new WRuntimeId(runtimeId), new MemberStateRecord(eventData));
			}
		}
	}
}
