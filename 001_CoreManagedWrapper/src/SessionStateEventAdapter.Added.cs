using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;
using System;
using Garrimex.Util;

// Members that the classes of SessionStateEventAdapter.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class SessionStateEventAdapter
	{
		private unsafe void call(Garrimex.Util.NativeStateRecordRef* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(new SessionStateRecord(record));
			}
		}
	}
}
