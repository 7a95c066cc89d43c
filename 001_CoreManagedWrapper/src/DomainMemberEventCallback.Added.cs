using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

// Members that the classes of DomainMemberEventCallback.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class DomainMemberEventCallback
	{
		private unsafe void call(RunTimeID* runtimeId, NativeMemberStateRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new WRuntimeId(runtimeId), Module1.WrapDomainMemberRecord(record));
			}
		}
	}
}
