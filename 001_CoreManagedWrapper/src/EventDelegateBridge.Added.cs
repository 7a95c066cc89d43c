using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;
using System.Runtime.InteropServices;

// Members that the classes of EventDelegateBridge.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class EventDelegateBridge
	{
		private unsafe void call(brm* record)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.WrapStateRecordUpdater(record));
			}
		}
	}
}
