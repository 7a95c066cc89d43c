using Garrimex.Util;

// Members that the classes of VersionSentinelRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class VersionSentinelRecord
	{
		public unsafe VersionSentinelRecord(NativeEventArgs2 *obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData>> deleg)
		{
			throw new System.NotSupportedException("VersionSentinelRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("VersionSentinelRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
