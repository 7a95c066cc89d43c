using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;
using Garrimex.Util;
using System;

// Members that the classes of LiveLinkEventRelay.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LiveLinkEventRelay
	{
		private unsafe void call(RunTimeID* runtimeId, NativeLiveLinkRecord* eventData)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new WRuntimeId(runtimeId), new LiveLinkStateRecord(eventData));
			}
		}
	}
}
