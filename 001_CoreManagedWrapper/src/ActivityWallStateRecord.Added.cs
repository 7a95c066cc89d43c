
// Members that the classes of ActivityWallStateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class ActivityWallStateRecord
	{
		public unsafe ActivityWallStateRecord(NativeActivityWallState *obj) : base(*obj)
		{
		}
	}
}
