using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of LargeStateRecordLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class LargeStateRecordLock
	{
		public unsafe LargeStateRecordLock(brl* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.UpdaterState, DotNetApiInterface.AUpdaterData>> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public unsafe virtual DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.UpdaterState, DotNetApiInterface.AUpdaterData> GetObject()
		{
			return new StateRecordWrapper2((brm*)Module1.Lock_GetObject(this.nativeObject));
		}
	}
}
