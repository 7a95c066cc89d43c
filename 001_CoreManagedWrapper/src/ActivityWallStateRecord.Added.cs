using Garrimex.Util;

// Members that the classes of ActivityWallStateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	partial class ActivityWallStateRecord
	{
		public unsafe ActivityWallStateRecord(NativeActivityWallState *obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData>> deleg)
		{
			throw new System.NotSupportedException("ActivityWallStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("ActivityWallStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
