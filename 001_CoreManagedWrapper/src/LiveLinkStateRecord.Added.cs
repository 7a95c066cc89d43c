using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;
using Garrimex.Util;

// Members that the classes of LiveLinkStateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LiveLinkStateRecord
	{
		public unsafe LiveLinkStateRecord(NativeLiveLinkRecord* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<LinkState, ALiveLinkData>> deleg)
		{
			throw new System.NotSupportedException("LiveLinkStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("LiveLinkStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
