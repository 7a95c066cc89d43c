using DotNetApiInterface;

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
	}
}
