using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;
using Garrimex.Util;

// Members that the classes of LiveLinkDelegateBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LiveLinkDelegateBridge
	{
		private unsafe void call(Garrimex.Util.NativeLiveLinkRecord* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new LiveLinkStateRecord(record));
			}
		}
	}
}
