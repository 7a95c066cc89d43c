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
	}
}
