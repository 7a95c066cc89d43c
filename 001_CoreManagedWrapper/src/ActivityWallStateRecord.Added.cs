using Garrimex.Util;

// Members that the classes of ActivityWallStateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;
	unsafe partial class ActivityWallStateRecord
	{
		public unsafe ActivityWallStateRecord(NativeActivityWallState *obj) : base(obj)
		{
		}

		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData>> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}

		public unsafe virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnProgressChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}
	}
}
