using DotNetApiInterface;
using global::System;
using System.Security;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

// Members that the classes of RecentsWallStateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	using global::System;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Runtime.ExceptionServices;
	using System.Runtime.CompilerServices;
	partial class RecentsWallStateRecord
	{
		public unsafe RecentsWallStateRecord(Garrimex.Util.aqu* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>> deleg)
		{
			throw new System.NotSupportedException("RecentsWallStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("RecentsWallStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
