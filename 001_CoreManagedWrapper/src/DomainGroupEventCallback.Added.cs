using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

// Members that the classes of DomainGroupEventCallback.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class DomainGroupEventCallback
	{
		private unsafe void call(RunTimeID* runtimeId, NativeGroupStateRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new WRuntimeId(runtimeId), Module1.WrapDomainGroupRecord(record));
			}
		}
	}
}
