using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of LargeStateRecordLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeStateRecordLock
	{
		public unsafe LargeStateRecordLock(brl* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.UpdaterState, DotNetApiInterface.AUpdaterData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.UpdaterState, DotNetApiInterface.AUpdaterData> GetObject()
		{
			throw new System.NotSupportedException("LargeStateRecordLock.GetObject: the native core gives no accessor for it");
		}
	}
}
