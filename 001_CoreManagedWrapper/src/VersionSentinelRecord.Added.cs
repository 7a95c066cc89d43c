
// Members that the classes of VersionSentinelRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class VersionSentinelRecord
	{
		public unsafe VersionSentinelRecord(NativeEventArgs2 *obj) : base(*obj)
		{
		}
	}
}
